/*
 * Controls the high-level shop entry button, which sits beside this object under the same parent.
 * It shows or hides the button, resets its countdown to the shop's end time and plays the button's
 * entry animation. Two event-bus messages drive it, the main view state change and
 * HIGH_LEVEL_SHOP_STATE_CHANGE. Both end in StartShow or SetFinalState, which read from
 * ShopDataManager whether the shop is open, when it ends and whether the animation is still due.
 * Clicking the button opens the mysterious shop, or hides the button with a notice if the shop has
 * closed.
 */
using UnityEngine;
using System;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using game.common.timer;
using game.modules.gamemain;
using game.common.roleFactory;
using Assets.Scripts.lib.publicTools;
using game.common;
using game.modules.Shop;
using jalvonia.game.common.ui;
using game.modules.share;

namespace game.modules.Shop
{
    public class ShopHighLevelShow : MonoBehaviour
    {

        private RectTransform m_rectButton;
        private Animation m_animButton;
        private ShopRefreshTimer m_shopRefreshTimer;

        [UIChildAttribute("Panel_shop_highLevel_bubble")]
        private Animation m_animBubble;

        private GameObject m_model;

        [UIChildAttribute("Directional light")]
        private GameObject m_light;

        /// <summary>
        /// Static-data ModelObj ID that GetModel loads through RoleFactory.
        /// </summary>
        private int m_modelId = 7777;

        string startModelAnimName = "countdown";

        string btnInAnimName = "shop_high_level_in";

        string bubbleOutAnimName = "shop_soldiers_bubble_out";
        string bubbleInAnimName = "shop_soldiers_bubble_in";

        private void Awake()
        {
            // Runs first so that the attribute-tagged fields m_animBubble and m_light are set
            // before they are hidden at the end of Awake.
            this.InitAllChildren();
            // The button is looked up under the parent, not under this object, and its animation
            // and countdown text are then found inside it.
            m_rectButton = PublicTools.FindChild(transform.parent.gameObject, "item_btn_shop_highLevel_button").GetComponent<RectTransform>();
            m_animButton = PublicTools.FindChild(m_rectButton.gameObject, "shop").GetComponent<Animation>();
            m_shopRefreshTimer = PublicTools.FindChild(m_rectButton.gameObject, "Text_refresh_time").GetComponent<ShopRefreshTimer>();
            EventBus.Instance.Add(GameMainViewEvent.MAIN_VIEW_STATE_CHANGE, MainViewStateChange);
            EventBus.Instance.Add("HIGH_LEVEL_SHOP_STATE_CHANGE", HighLevelShopStateChange);

            PointerClickComponent.Get(PublicTools.FindChild(m_rectButton.gameObject, "Image_shop").gameObject).OnClick =
                OnClickHighLevelShopLogin;

            m_animBubble.gameObject.SetActive(false);
            m_light.SetActive(false);
        }

        void MainViewStateChange(SimpleEvent obj)
        {
            // Only a true first argument is handled; false leaves the button as it is.
            if ((bool)obj.data[0])
            {
                int endTime = ShopDataManager.Instance.HLShopEndTime;
                // A closed shop hides the button. An open shop whose animation is no longer needed
                // shows it without animation. Otherwise StartShow decides.
                if (!ShopDataManager.Instance.HLShopState)
                {
                    SetFinalState(false);
                }
                else if (!ShopDataManager.Instance.NeedShowHLShopAnim)
                {
                    SetFinalState(true);
                }
                else
                {
                    StartShow();
                }
            }
        }

        void HighLevelShopStateChange(SimpleEvent e)
        {
            // State changes are ignored unless the main view is in its Default state.
            if (ModuleVoAssemble.GameMain.State != GameMain.StateType.Default)
            {
                return;
            }

            if ((bool)e.data[0])
            {
                StartShow();
            }
            else
            {
                EndShow();
            }
        }

        void OnClickHighLevelShopLogin(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)SoundType.OpenWindow);
            // The shop may have closed while the button was still visible, so the click checks
            // again and hides the button instead of opening the shop.
            if (!ShopDataManager.Instance.HLShopState)
            {
                AlertPup.Instance().AlertOfTextID("Tips_shop_close");
                SetFinalState(false);
                return;
            }

            ShopTool.OpenShop(MsgPb.ShopType.ShopType_Mysterious);
        }

        public void StartShow()
        {
            // 根据游戏阶段判断
            // 跳过场景加载阶段显示入口
            if (ModuleVoAssemble.GameMain.State == GameMain.StateType.Loading)
            {
                SetFinalState(ShopDataManager.Instance.HLShopState);
                return;
            }

            if (!ShopDataManager.Instance.HLShopState)
            {
                SetFinalState(false);
                return;
            }

            SetFinalState(true);

            // 是否显示动画
            if (ShopDataManager.Instance.NeedShowHLShopAnim)
            {
                m_animButton.Play();
            }

            // 播放过动画后，记录一下
            ShopTool.SetLookedOpenAnimHLShop(ShopDataManager.Instance.HLShopEndTime);
        }

        /// <summary>
        /// Plays each ID in the event data that converts to a positive integer. Zero or negative
        /// entries are skipped, and Convert.ToInt32 throws on values it cannot convert.
        /// </summary>
        private void PlayHeroSound(SuperEvent se)
        {
            if (se.data.Length > 0)
            {
                int id = 0;
                for (int i = 0; i < se.data.Length; i++)
                {
                    id = Convert.ToInt32(se.data[i]);
                    if (id > 0)
                    {
                        SoundPlay.Instance.PlayEffectByID(id);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the m_modelId model with the mysteriousShop clip type and hands the created object
        /// to loadOK.
        /// </summary>
        private void GetModel(Action<GameObject> loadOK)
        {
            ModelObj modelObj = StaticData.GetData<ModelObj>(m_modelId);
            RoleFactory.Instance.GetRole<MainRole>(modelObj, AnimationClipType.mysteriousShop, loadOK, false);
        }

        public void EndShow()
        {
            SetFinalState(false);
        }

        void PlayBubbleAnim(bool value)
        {
            // Showing activates the bubble before playing bubbleOutAnimName. Hiding plays
            // bubbleInAnimName and leaves the object active.
            if (value)
            {
                m_animBubble.gameObject.SetActive(true);
            }

            string name = value ? bubbleOutAnimName : bubbleInAnimName;
            m_animBubble.Play(name);
        }

        void PlayBtnAnim(bool value)
        {
            m_rectButton.gameObject.SetActive(value);
        }

        void SetFinalState(bool state)
        {
            // Every change of visibility also restarts the countdown.
            m_rectButton.gameObject.SetActive(state);
            SetTimer();
        }

        void SetTimer()
        {
            // Remaining time is the end time minus the server time, for example 5000 - 1400 =
            // 3600, shown in HHMMSS format.
            int time = ShopDataManager.Instance.HLShopEndTime - ServerTime.Instance.GetTime();
            m_shopRefreshTimer.InitTimer(time, null, TimerShowFormot.HHMMSS);
        }

        private void RemoveModel()
        {
            // The light is turned off even when there is no model to remove.
            m_light.SetActive(false);
            if (m_model == null)
            {
                return;
            }
            m_model.SetActive(false);
            Destroy(m_model);
            m_model = null;
        }
    }
}
