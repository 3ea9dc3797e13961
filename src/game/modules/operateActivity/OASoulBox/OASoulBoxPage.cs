/*
 * Shows the soul box activity tab. On open it asks the activity manager for this activity's info,
 * then fills two description texts from the reply and starts a countdown that closes the activity
 * when it runs out. The Go button plays the click sound and jumps to the draw-card feature. The
 * countdown end time is read from the limitck activity's data rather than from the reply, so that
 * entry must already be loaded when the reply arrives.
 */
using game.common.manager;
using game.common.timer;
using game.common.ui.events;
using game.modules.Shop;

namespace game.modules.operateActivity.OASoulBox
{
    public class OASoulBoxPage : OATabPageBase
    {
        [UIChild("Text_refresh_time")]
        private game.modules.Shop.ShopRefreshTimer m_Timer;
        [UIChild("Text_time_desc")]
        private UnityEngine.UI.Text m_textTimeDesc;
        [UIChild("Text_desc")]
        private UnityEngine.UI.Text m_textDesc;
        [UIChild("Button_qw")]
        private UnityEngine.GameObject m_go;

        private void Awake()
        {
            this.InitAllChildren();
            game.modules.share.PointerClickComponent.Get(m_go).OnClick = OnClickGo;
        }

        private void OnClickGo(UnityEngine.GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(game.common.EFuncUnlockType.JDrawCard);
        }

        public override void Init()
        {
            base.Init();
        }

        public override void Open(MsgPb.DynamicActivityId oAId)
        {
            base.Open(oAId);
            // base.Open must run first because it stores m_selfOAId, which both this request and
            // the countdown's close callback use.
            game.common.manager.OperateActivityManager.Instance.ReqOAInfo(this.m_selfOAId, this.RefreshUI);
        }

        private void RefreshUI(MsgPb.RetDynamicActivity ret)
        {
            game.common.manager.OAData _oaData = game.common.manager.OperateActivityManager.Instance.GetOAData(MsgPb.DynamicActivityId.DynamicActivity_limitck);
            int time = _oaData.specialUnit.param3;
            game.modules.Shop.TimerShowFormot format = game.modules.Shop.TimerShowFormot.DHHMMSS;
            // param3 holds an absolute end time, and subtracting the current server time gives the
            // remaining span. For example, an end of 5000 with a current time of 4400 gives 600.
            this.m_Timer.InitTimer(time - game.common.timer.ServerTime.Instance.GetTime(), () => { game.common.manager.OperateActivityManager.Instance.CloseOperateActivity(m_selfOAId); }, format);
            this.m_textTimeDesc.text = ret.time_desc;
            this.m_textDesc.text = ret.activity_desc;
        }


        public override void Close()
        {
            // The timer is disposed before base.Close deactivates the page, so the countdown is
            // released along with it.
            this.m_Timer.Dispose();
            base.Close();
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
