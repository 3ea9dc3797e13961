/*
 * Drives one activity reward box in the daily task panel. Setup records the box ID, state and
 * activity value. It fills the required-activity label and a reward preview from the box's first
 * configured award, and switches the claimed mark, glow effects and animator by state. Clicking a
 * claimable box asks the server to grant it; on success the box plays a sound, opens the
 * acquired-goods panel with every configured award, and dispatches the event that makes TaskView
 * refresh. Clicking any other box opens the reward dialog with the preview.
 */
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.modules.guild;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;

namespace game.modules.task
{
    public class WidgetDailyAwardBox : MonoBehaviour
    {
        [UIChild("Panel_active_item")]
        private Transform m_itemTrans;
        [UIChild("Image_jiantou_has_got")]
        private Image m_imgHasGot;
        [UIChild("Text_num")]
        protected Text _mTextNeedProgress;
        [UIChild("eff_frame_xiao")]
        private GameObject m_effect;
        [UIChild("eff_frame_xiao2")]
        private GameObject m_effect2;
        /// <summary>
        /// The image and the animator are both found on the same Image_icon_box child. The image is
        /// the click target, and the animator plays only while the box is claimable.
        /// </summary>
        [UIChild("Image_icon_box")]
        protected Image _imageIconBox;
        [UIChild("Image_icon_box")]
        protected Animator _imgAnimator;


        /// <summary>
        /// Built in Setup and passed to the reward dialog on each click of a box that is not
        /// claimable.
        /// </summary>
        protected UIItemShowModel _modelData;
        private int m_giftId = 0;
        private int m_activeNum = 0;
        private EDailyActiveBoxState m_boxState;

        /// <summary>
        /// Maps the retcode of the box-award reply. Values the enum does not name fall to the
        /// default case and show nothing.
        /// </summary>
        private enum EDailyActiveBoxAwardRetType
        {
            Success = 0,/**领取成功**/
            NoConfig = 1,/**活动没有配置**/
            NoEnoughActive = 2,/**不满足领取活动需要**/
            HasGot = 3,/**活动已经领取**/
        }

        public WidgetDailyAwardBox() :base()
        { 
        }

        public void Setup(int giftId, int activeNum, EDailyActiveBoxState boxState)
        {
            m_giftId = giftId;
            m_boxState = boxState;
            m_activeNum = activeNum;
            DailyTaskActiveObj config = StaticData.GetData<DailyTaskActiveObj>(this.m_giftId);

            _mTextNeedProgress.text = config.active_need.ToString();

            // TransConfig gives one string array per award, read as item ID then count. Only the
            // first award is used for the preview, and int.Parse throws on a non-numeric part.
            List<string[]> strs = GuildCommonUse.TransConfig(config.box_award);
            ItemData ItemData = new ItemData(int.Parse(strs[0][0]), int.Parse(strs[0][1]));

            _modelData = new UIItemShowModel();
            _modelData._itemData = ItemData;
            _modelData.ActiveNeed = config.active_need;

            m_imgHasGot.gameObject.SetActive(boxState == EDailyActiveBoxState.HasGot);
            m_effect.SetActive(boxState == EDailyActiveBoxState.CanGet);
            m_effect2.SetActive(boxState == EDailyActiveBoxState.CanGet);
            // The effects and the animation run only in the CanGet state; HasGot only shows the
            // claimed mark.
            _imgAnimator.enabled = boxState == EDailyActiveBoxState.CanGet;
        }

        private void Awake()
        {
            // The fields must be bound before the state visuals are reset and the click handler is
            // attached to the icon image.
            this.InitAllChildren();

            // Every state visual starts hidden until Setup applies the real state.
            m_imgHasGot.gameObject.SetActive(false);
            m_effect.SetActive(false);
            _imgAnimator.enabled = false;
            m_effect2.SetActive(false);
            UIEventListener.Get(_imageIconBox.gameObject).onClick = OnBoxClicked;
        }

        /// <summary>
        /// 界面点击事件回调
        /// </summary>
        /// <param name="obj"></param>
        private void OnBoxClicked(GameObject obj)
        {
            // A box that has already been claimed only shows its rewards; a box that is neither
            // claimed nor claimable shows its rewards and the activity it needs.
            if (m_boxState == EDailyActiveBoxState.HasGot)
            {
                ShowRewards();
                return;
            }
            if (m_boxState != EDailyActiveBoxState.CanGet)
            {
                ShowRewards();
                return;
            }
            // Only a CanGet box reaches this request. The local state is not changed here, so the
            // box keeps CanGet until Setup is called again.
            ReqDailyTaskBoxAward reqMsg = new ReqDailyTaskBoxAward();
            reqMsg.box_id = m_giftId;
            DOAService.Instance.CallRemote<ReqDailyTaskBoxAward>(Command.REQ_DAILY_TASK_BOX_AWARD, reqMsg,
                Command.RET_DAILY_TASK_BOX_AWARD, (bytes) =>
                {
                    RetDailyTaskBoxAward retMsg = ProtobufHelper.DeSerialize<RetDailyTaskBoxAward>(bytes);
                    switch ((EDailyActiveBoxAwardRetType)retMsg.retcode)
                    {
                        case EDailyActiveBoxAwardRetType.Success:/**领取成功**/
                            OpenRequestView();
                            // TaskView listens for this event while it is open and runs its
                            // refresh in response.
                            EventBus.Instance.Dispatch("ON_GET_ACTIVE_AWARDS_SUCCESS_CALLBACK");
                            break;
                        case EDailyActiveBoxAwardRetType.NoConfig:
                            AlertPup.Instance().Alert(TaskTextConst.DailyAwardBoxText1);
                            break;
                        case EDailyActiveBoxAwardRetType.NoEnoughActive:/**不满足领取活动需要**/
                            AlertPup.Instance().Alert(TaskTextConst.DailyAwardBoxText2);
                            break;
                        case EDailyActiveBoxAwardRetType.HasGot:/**活动已经领取**/
                            AlertPup.Instance().Alert(TaskTextConst.DailyAwardBoxText1);
                            break;
                        default:
                            break;
                    }
                });
        }

        private void OpenRequestView()
        {
            SoundPlay.Instance.PlayEffectByID(71);
            DailyTaskActiveObj config = StaticData.GetData<DailyTaskActiveObj>(m_giftId);
            // Unlike the preview built in Setup, this lists every configured award entry.
            List<string[]> awards = GuildCommonUse.TransConfig(config.box_award);
            List<ItemData> itemList = new List<ItemData>();
            for (int i = 0; i < awards.Count; i++)
            {
                ItemData ItemData = new ItemData(int.Parse(awards[i][0]), int.Parse(awards[i][1]));
                itemList.Add(ItemData);
            }
            UIAcquireGoodsModel model = new UIAcquireGoodsModel();
            model.itemList = itemList;
            model.dataType = DataType.ITEM;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
        }

        private void ShowRewards()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TaskRewardDialog, _modelData);
        }
    }
}
