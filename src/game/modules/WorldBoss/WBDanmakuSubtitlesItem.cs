/*
 * Danmaku entry that shows its data's ToString text in a Text bound by InitAllChildren during
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.WorldBoss
{
    public class WBDanmakuSubtitlesItem : DanmakuSubtitlesItem
    {
        [UIChild("this")]
        private Text m_text;


        protected override void Awake()
        {
            // Base Awake runs first to cache rectTransform.
            base.Awake();
            this.InitAllChildren();
        }

        public override void SetData(object _data)
        {
            base.SetData(_data);
            m_text.text = _data.ToString();
        }
    }
}
