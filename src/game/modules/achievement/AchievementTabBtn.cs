/*
 * A tab button that acts as either a big-type or a subtype tab, chosen by achievementTabBtnType.
 * Show fills its labels from an AchievementObj, gives big tabs the type icon, and activates the
 * button. Hide clears its red dot, deactivates it and resets Index. While the achievement view is
 * open, the red-dot event turns the dot on or off for the button whose type and Index match the
 * event.
 */
using Assets.Scripts.utils;
using jalvonia.game.common.ui.tabButton;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;

namespace game.modules.achievement
{

    public class AchievementTabBtn : TabButton
    {
        public AchievementTabType achievementTabBtnType;
        [UIChild("Text_normal_name")]
        Text m_textNormalName = null;
        [UIChild("Text_touch_name")]
        Text m_textTouchName = null;

        [Header("页签Icon")]
        [SerializeField]
        Image m_imageIcon;
        GameObject m_imageNormal = null;
        GameObject m_imageTouch = null;

        protected override void Awake()
        {
            base.Awake();
            this.InitAllChildren();
            m_imageNormal = PublicTools.FindChildForce(gameObject, "Image_icon_normal");
            m_imageTouch = PublicTools.FindChildForce(gameObject, "Image_icon_touch");
            // The subscription is made in Awake, so it lasts as long as the button exists and not
            // only while it is shown. The handler filters by view state.
            EventBus.Instance.Add("ACHIEVEMENT_TABBUTTON_REDDOT_STATE_CHANGE", RedDotStateChange);
        }

        void RedDotStateChange(SimpleEvent obj)
        {
            if (ModuleVoAssemble.AchievementView.State != ViewState.OPENED)
                return;
            // Event data is [tab type as int, id, bool show]. The event is ignored unless the view
            // is open, the type matches and id equals this button's Index.
            AchievementTabType showType = (AchievementTabType)((int)obj.data[0]);

            if (showType != achievementTabBtnType)
                return;

            int id = (int)obj.data[1];
            if (id != Index)
                return;

            bool isShow = (bool)obj.data[2];

            if (achievementTabBtnType == AchievementTabType.BigType)
            {
                RedDotCreater.Instance.SetRedDotState(isShow,gameObject,RedPosition.Top_Right,RedDotType.NormalRed);
            }
            else if (achievementTabBtnType == AchievementTabType.SubType)
            {
                RedDotCreater.Instance.SetRedDotState(isShow, gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
            }
        }



        public void Show(AchievementObj obj)
        {
            if (achievementTabBtnType == AchievementTabType.BigType)
            {
                string showStr = TextCsv.Load(obj.achievement_type_name);
                m_textNormalName.text = showStr;
                m_textTouchName.text = showStr;
                if (m_imageNormal)
                {
                    // Both icons are set only when Image_icon_normal was found.
                    TextureUtil.SetImageWithPng(m_imageNormal.gameObject, obj.achievement_type_icon, GameUIPath.Common);
                    TextureUtil.SetImageWithPng(m_imageTouch.gameObject, obj.achievement_type_icon, GameUIPath.Common);
                }
            }
            else if(achievementTabBtnType == AchievementTabType.SubType)
            {
                string showStr = TextCsv.Load(obj.achievement_subType_name);
                m_textNormalName.text = showStr;
                m_textTouchName.text = showStr;
            }

            if (!this.gameObject.activeSelf)
                this.gameObject.SetActive(true);

        }

        public void Hide()
        {
            // Hiding clears the red dot and resets Index to 0 before the pooled button is reused.
            RedDotCreater.Instance.SetRedDotState(false, gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
            this.gameObject.SetActive(false);
            Index = 0;
        }
    }
}
