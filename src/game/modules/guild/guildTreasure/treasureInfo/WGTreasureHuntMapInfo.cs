/*
 * An area description panel. Open activates it, places the area name into the GuildTextConst
 * format string and shows the description text unchanged. The close button, wired once in Awake,
 * plays the close sound and hides the panel through Back.
 */
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;

namespace game.modules.guild.guildTreasure.treasureInfo
{
    public class WGTreasureHuntMapInfo : MonoBehaviour
    {
        [UIChild("Text_level_name")]
        Text m_textAreaName;

        [UIChild("Text_ins_describe")]
        Text m_textIntruduce;

        [UIChild("btn_ins_close")]
        GameObject m_btnClose;

        public void Open(string areaName, string intruduce)
        {
            gameObject.SetActive(true);
            m_textAreaName.text = string.Format(GuildTextConst.TreasureHuntMapInfoText1, areaName);
            m_textIntruduce.text = intruduce;
        }

        public void Back()
        {
            gameObject.SetActive(false);
        }

        void Awake()
        {
            this.InitAllChildren();
            // Assigning onClick replaces any handler already on the button rather than adding
            // another one.
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);   //玩法说明退出 播放音效
            Back();
        }
    }
}
