/*
 * A popup listing newly unlocked buffs. Open reads a BuffUnlockDesc from the panel model, shows
 * one BuffItemView per buff in the bound slots and hides the unused slots. A coroutine then allows
 * the popup to close after one second. Before that, clicks on the click area are ignored; after
 * it, a click plays the close sound and calls Back.
 */
using UnityEngine;
using System.Collections;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using System.Collections.Generic;
using game.common;
using UnityEngine.UI;
using game.common.ui.events;

namespace game.modules.hero
{
    /// <summary>
    /// The payload carried in PanelModelBase.Obj when this popup opens.
    /// </summary>
    public class BuffUnlockDesc
    {
        public string Title = string.Empty;
        public List<BuffObj> Buffs = new List<BuffObj>();
    }
    public class BuffUnlockView : ViewBase
    {
        [UIList("Panel_single_list_", 1, 3)]
        public List<BuffItemView> buffList;

        [UIChild("Image_click")]
        public GameObject imgClick;

        [UIChild("Text_title")]
        public Text Title;

        void Awake()
        {
            this.InitAllChildren();
            Title.text = TextCsv.Load("open_skill_title01");
            UIEventListener.Get(imgClick.gameObject).onClick = (go) =>
                {
                    if (CanClose)
                    {
                        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);   //小界面弹出界面关闭 播放音效
                        Back();
                    }
                };
        }
        BuffUnlockDesc Data;
        /// <summary>
        /// Stays false until DelayClose has waited one second, so the click handler does nothing
        /// before then.
        /// </summary>
        bool CanClose = false;
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // model.Obj must be a BuffUnlockDesc; any other object leaves Data null, and Refresh
            // reads Data.Buffs.
            Data = model.Obj as BuffUnlockDesc;
            Refresh();
            StartCoroutine(DelayClose());
        }

        private void Refresh()
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                // Buffs beyond the number of bound slots are not shown.
                if (i < Data.Buffs.Count)
                {
                    buffList[i].gameObject.SetActive(true);
                    buffList[i].SetData(Data.Buffs[i]);
                }
                else
                {
                    buffList[i].gameObject.SetActive(false);
                }
            }
        }

        IEnumerator DelayClose()
        {
            yield return utils.Yielders.WaitForSeconds(1.0f);
            CanClose = true;
        }
    }
}
