/*
 * Fills the experience bar for the player's current level. It subtracts the cumulative exp_all of
 * the previous level, caps the result at the level's exp_now, and writes the result as both
 * "num/exp_now" text and a slider fraction.
 */
using jalvonia.game.common.manager;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.gamemain.settingsinfo.userinfo
{
    public class WidgetShowExp : MonoBehaviour
    {
        [UIChild("this")]
        private Slider m_slider;

        [UIChild("Text_exp_num")]
        private Text m_textShowNum;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public void Show(ulong currentNum)
        {
            int playerLv = UserManager.Instance.UserInfo.level;

            int num = 0;
            if (playerLv > 1)
            {
                int allExp = StaticData.GetData<PlayerLevelExpObj>(playerLv - 1).exp_all;
                // Level 3, with exp_all 500 at level 2 and currentNum 620, gives 120. If exp_now
                // is 200, the bar reads 120/200 and sits at 0.6.
                num = (int)currentNum - allExp;
            }
            int exp_now = StaticData.GetData<PlayerLevelExpObj>(playerLv).exp_now;
            // Caps overflow, so the bar never passes full: 250 with exp_now 200 shows 200/200.
            num = ((num > exp_now) ? exp_now : num);
            this.m_textShowNum.text = num + "/" + exp_now;

            float sliderProrges = 1f * num / (float)exp_now;
            this.m_slider.value = sliderProrges;
        }
    }
}
