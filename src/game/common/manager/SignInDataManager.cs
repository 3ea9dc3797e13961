/*
 * Keeps the shared sign-in flags and event-bus names in a lazily created singleton that cells and
 * views read through Instance. Once RegisterServerPush has run, each sign notification from the
 * server sets the auto-sign, red-point and update flags. CheckAutoSignIn later opens the sign-in
 * panel if auto-sign is pending. IsInSigning guards against overlapping sign requests from the
 * cells.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using game.common.manager;
using game.common.data;
using game.common.info.data;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

namespace game.common.manager
{
    /// <summary>
    /// Panel model for the cumulative reward popup: the player's signed-day count and the tier
    /// being shown.
    /// </summary>
    public class SignRewardInfo : PanelModelBase
    {
        public int SignDays;
        public MsgPb.SignTotalAward Award;
    }

    public class SignInItemData
    {
        public int num;
        public int id;
    }

    public class SignInDataManager
    {
        private static SignInDataManager m_Instance;

        /// <summary>
        /// Event names are instance fields, read through Instance as event-bus keys by cells and
        /// views.
        /// </summary>
        public string EventUpdateSignDays = "EVENT_UPDATE_SIGN_DAYS";
        public string EventAutoSign = "EVENT_AUTO_SIGN";
        public string EventStartSignEffect = "EVENT_START_SIGN_EFFECT";
        public string EventStopSignEffect = "EVENT_STOP_SIGN_EFFECT";
        public string EventCloseSignRewardWindow = "EVENT_CLOSE_SIGN_REWARD_WINDOW";
        public string EventOpenSignRewardWindow = "EVENT_OPEN_SIGN_REWARD_WINDOW";
        public string EventUpdateTotalReward = "EVENT_UPDATE_TOTAL_REWARD";

        public SignInDataManager()
        {
            IsNeedAutoSign = false;
            HasItemsGet = false;
            IsInSigning = false;
        }

        public bool IsNeedAutoSign { get; set; }
        public bool HasItemsGet { get; set; }
        /// <summary>
        /// Set only by OnAutoSignIn; neither the constructor nor ClearData assigns it, so it keeps
        /// its default until the first notification.
        /// </summary>
        public bool IsNeedUpdateInfo { get; set; }
        public bool IsInSigning { get; set; }
        public static SignInDataManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new SignInDataManager();
                }
                return m_Instance;
            }
        }

        public void ClearData()
        {
            IsNeedAutoSign = false;
            HasItemsGet = false;
            IsInSigning = false;
        }

        public void RegisterServerPush()
        {
            // Notifications are handled only after this registration.
            NetService.Instance().RegisterFeedback(Command.NTF_SIGN, OnAutoSignIn);
        }

        private void OnAutoSignIn(byte[] data)
        {
            MsgPb.NtfSign retInfo = ProtobufHelper.DeSerialize<MsgPb.NtfSign>(data);
            // Only a value of exactly 1 counts as true for either flag; any other value clears it.
            IsNeedAutoSign = retInfo.auto_wnd == 1;
            HasItemsGet = retInfo.red_point == 1;
            IsNeedUpdateInfo = true;
        }

        public void CheckAutoSignIn()
        {
            // Opens the sign-in panel without a model.
            if (IsNeedAutoSign)
            {
                StartAutoSignIn();
            }
        }

        private void StartAutoSignIn()
        {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SignIn, null);
        }
    }
}
