using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.modules.gamemain;
using game.modules.operateActivity;
using MsgPb;
using Assets.Scripts.lib.eventBus;

namespace game.common.manager
{
    /// <summary>
    /// State of the operate-activity centre (ModuleVoAssemble.OAView): which activities it shows,
    /// the red points of its tab buttons, and the main view's activity red point.
    /// </summary>
    public class OAViewManager
    {
        private static OAViewManager _instance;

        private readonly Dictionary<DynamicActivityId, bool> _tabBtnRedDotDic = new Dictionary<DynamicActivityId, bool>();

        public static OAViewManager Instance
        {
            get { return _instance ?? (_instance = new OAViewManager()); }
        }

        /// <summary>
        /// The activity whose tab the centre shows first; DynamicActivity_min leaves the choice to
        /// the centre.
        /// </summary>
        public DynamicActivityId CurOAId { get; private set; }

        public void Reset()
        {
            _tabBtnRedDotDic.Clear();
            CurOAId = DynamicActivityId.DynamicActivity_min;
        }

        public void InitEvent()
        {
            EventBus.Instance.Add("C_SZ_SERVER_RET_OA_OPEN_LIST", OnOAStateChange);
            EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnOAStateChange);
            EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_RED_STATE_CHANGE", OnOAStateChange);
        }

        private void OnOAStateChange(SimpleEvent se)
        {
            UpdateMainRedDotState();
        }

        /// <summary>
        /// Open, shown and unlocked for the player.
        /// </summary>
        public bool CheckFinalEnable(DynamicActivityId oAId)
        {
            return OperateActivityManager.Instance.InquireOAIsOpen(oAId) && OATools.CheckUnlock(oAId);
        }

        /// <summary>
        /// Whether any activity of the centre is enabled, so the centre's button is worth showing.
        /// </summary>
        public bool OAViewHaveOpenActivity()
        {
            List<OperateActivityObj> list = StaticData.GetList<OperateActivityObj>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].activity_is_show_to_OA_view && CheckFinalEnable((DynamicActivityId)list[i].ID))
                {
                    return true;
                }
            }
            return false;
        }

        public void OpenOAView(DynamicActivityId oAId)
        {
            CurOAId = oAId;
            if (ModuleVoAssemble.OAView.State == 1)
            {
                var se = new SimpleEvent(OAConst.OA_VIEW_SWITCH_TAB);
                se.data = new object[] { oAId };
                EventBus.Instance.Dispatch(se);
                return;
            }
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAView);
        }

        /// <summary>
        /// A page reports whether its tab button has something to claim.
        /// </summary>
        public void SetTabBtnRedDotData(DynamicActivityId oAId, bool isRed)
        {
            _tabBtnRedDotDic[oAId] = isRed;
            var se = new SimpleEvent(OAConst.OA_VIEW_TAB_BUTTON_RED_DOT_CHANGE);
            se.data = new object[] { (int)oAId, isRed };
            EventBus.Instance.Dispatch(se);
            UpdateMainRedDotState();
        }

        private bool GetTabBtnRedDotData(DynamicActivityId oAId)
        {
            bool isRed;
            if (_tabBtnRedDotDic.TryGetValue(oAId, out isRed))
            {
                return isRed;
            }
            return OperateActivityManager.Instance.InquireServerOARedInitState(oAId);
        }

        /// <summary>
        /// The main view's activity button is red while an enabled activity of the centre is.
        /// </summary>
        public void UpdateMainRedDotState()
        {
            bool state = false;
            List<OperateActivityObj> list = StaticData.GetList<OperateActivityObj>();
            for (int i = 0; i < list.Count && !state; i++)
            {
                DynamicActivityId oAId = (DynamicActivityId)list[i].ID;
                state = list[i].activity_is_show_to_OA_view && CheckFinalEnable(oAId) && GetTabBtnRedDotData(oAId);
            }
            var mainViewRedStateChange = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            mainViewRedStateChange.data = new object[2] { MainViewRedDotType.OperateActivity, state };
            EventBus.Instance.Dispatch(mainViewRedStateChange);
        }
    }
}
