/*
 * List cell for one entry of today's activities. It shows the entry's name, with a localized
 * suffix when the entry is not open, and its description. Its button jumps to the entry's feature.
 */
using game.common;
using game.common.ui.events;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oatodayactivity
{
    public class TodayActivityCell : SuperListCell
    {
        [UIChild("Text_cz")]
        private Text _text_cz;

        [UIChild("Text_jl")]
        private Text _text_jl;

        [UIChild("btn_get")]
        private GameObject _btn;

        private TodayActivityCellData m_data;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override bool SetData(System.Object _data)
        {
            m_data = _data as TodayActivityCellData;
            if (m_data != null)
            {
                // openState 1 (not open) appends the text loaded by key after the name, while open
                // entries show the bare name.
                _text_cz.text = m_data.openState == 1 ? string.Format("{0}{1}", m_data.cellName, TextCsv.Load("UI_Common_Text_252")) : m_data.cellName;

                _text_jl.text = m_data.cellDesc;
            }
            // The handler is reassigned on every SetData and reads m_data at click time, so a
            // reused cell jumps to its current entry.
            UIEventListener.Get(_btn).onClick = (obj) =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                WrapViewManager.Instance.WrapView(m_data.cellType);
            };
            return base.SetData(_data);
        }
    }
}
