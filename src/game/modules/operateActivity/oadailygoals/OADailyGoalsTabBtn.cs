/*
 * Tab button that listens for the daily-goals red-dot event and shows or hides a normal red dot at
 * its top-right corner when the event names its own Index.
 */
using UnityEngine;
using jalvonia.game.common.ui.tabButton;
using Assets.Scripts.lib.eventBus;
using game.modules.operateActivity;

namespace game.modules.operateactivity.oadailygoals
{
    public class OADailyGoalsTabBtn : TabButton
    {

        protected override void Awake()
        {
            base.Awake();
            this.InitAllChildren();
            // Registered in Awake and removed in OnDestroy.
            EventBus.Instance.Add(OAConst.OA_GET_DAILY_GOALS_TAB_RED_STATE_CHANGE, TabBtnRedChange);
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove(OAConst.OA_GET_DAILY_GOALS_TAB_RED_STATE_CHANGE, TabBtnRedChange);
        }

        private void TabBtnRedChange(SimpleEvent obj)
        {
            // data[0] must be a boxed int index and data[1] a boxed bool state, otherwise the
            // casts throw.
            if (Index == (int)obj.data[0])
                Assets.Scripts.utils.RedDotCreater.Instance.SetRedDotState((bool)obj.data[1], gameObject,
                    Assets.Scripts.utils.RedPosition.Top_Right ,Assets.Scripts.utils.RedDotType.NormalRed);
        }
    }
}
