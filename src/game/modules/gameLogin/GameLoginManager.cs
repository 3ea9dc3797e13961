/*
 * Drives the staged reconnect to the game server and resets client state when the account is
 * switched or the game restarts. A reconnect runs as a chain of network callbacks: connect to the
 * configured address, check the version, request a login for currentServer, connect to the
 * returned gateway, log in there, then load user data, which finally sets hasLogin. Stages pass
 * state through fields: ClickServer writes playerAccount and tempServerId for reqLoginGate to
 * read, and currentServer must be assigned before ClickServer runs. ReLogin uses hasLogin to
 * choose between reconnecting and a full restart. SdkReLogin and ReStartGame each tear down shared
 * managers, caches and timers, then load the "update" scene.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.audio;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.textureFactory;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.config;
using game.common.manager;
using game.common.schedule;
using game.common.timer;
using game.common.ui;
using game.modules.battle;
using game.modules.battle.buff;
using game.modules.WorldBoss;
using game.modules.avg;
using game.modules.chat;
using game.modules.equip;
using game.modules.fashion;
using game.modules.gamemain;
using game.modules.guild;
using game.modules.ladder;
using game.modules.operateActivity;
using game.modules.operateActivity.OAArrow;
using game.modules.operateactivity.oasevendaysfestival;
using game.modules.operateactivity.oaviptimelimitgift;
using game.modules.phpcount;
using game.modules.settingsInfo;
using game.modules.starstonetask;
using game.modules.upgrade;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace game.modules.gameLogin
{
    /// <summary>
    /// Holds the client's login state in one lazily created instance; the private constructor keeps
    /// other code from making a second one.
    /// </summary>
    public class GameLoginManager
    {


        public GameLoginView gameLoginView;
        /// <summary>
        /// Saved server entries loaded by Init, one array element per '$'-separated segment of the
        /// stored string.
        /// </summary>
        public string[] OldServer;

        private static GameLoginManager _instance;

        /// <summary>
        /// Set to true only inside reqLoginUser's final callback, once user data has been applied;
        /// SdkReLogin and ReStartGame set it back to false. ReLogin reads it to choose between
        /// reconnecting and restarting.
        /// </summary>
        public bool hasLogin = false;

        private GameLoginManager()
        {

        }

        /// <summary>
        /// Creates the instance on first access and returns that same object afterwards.
        /// </summary>
        public static GameLoginManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new GameLoginManager();

                return _instance;
            }
        }


        //=========================================================
        // login
        public void Init(GameLoginView view)
        {
            gameLoginView = view; 


            // The settings key ends with NetType, so each network type keeps its own list. For
            // example, with NetType 1 the key is "mine_server1", and a stored value "a$b" gives
            // OldServer = {"a", "b"}.
            OldServer = LocalSettingData.GetString("mine_server" + ConfigurationData.Instance.NetType).Split('$');
        }

        /// <summary>
        /// After a completed login, reconnects to the inner address when NetType is 0 or the outer
        /// address when it is 1, which restarts the whole login chain. Any other NetType only
        /// forces the raycasters. With no completed login, falls back to a full restart instead.
        /// </summary>
        public void ReLogin()
        {
            if (hasLogin)
            {
                SuperGraphicRaycast.SetIsOpenForce(1, "111");
                SuperRaycast.SetIsOpenForce(1, "123");
                if (ConfigurationData.Instance.NetType == 0)
                {
                    Instance.OnInterNetClick();
                }
                else if (ConfigurationData.Instance.NetType == 1)
                {
                    Instance.OnOuterNetClick();
                }

            }
            else
            {
                ReStartGame();
            }
        }

        /// <summary>
        /// Resets the client for an account switch. It drops the connection and battle state,
        /// closes the main panel and its alerts, clears per-account data managers, disposes the
        /// asset factories and timers, and loads the "update" scene. It differs from ReStartGame by
        /// also calling SwitchAccountCloseNowView and by leaving SDKTCI's sdkData in place.
        /// </summary>
        public void SdkReLogin()
        {
            // Cleared before the teardown, so a later ReLogin takes the restart path until the
            // login chain completes again.
            hasLogin = false;
            DOAService.Instance.DisConnect();
            BattleManager.Instance.Dispose();
            BattleManager.Instance.AutoSwitchAccount();
            DOAUIPanelManager.Instance.SwitchAccountCloseNowView();
            // Marks the current main panel as closed, then does the same for every alert stored
            // under that panel as the dictionary key.
            DOAUIPanelManager.Instance.CurMainOpenPanelVo.State = UIPanelBaseStatus.Closed;
            List<OpenPanelVO> list = DOAUIPanelManager.Instance.AlertDictionary[DOAUIPanelManager.Instance.CurMainOpenPanelVo];
            for (int i = 0; i < list.Count; i++)
            {
                list[i].State = UIPanelBaseStatus.Closed;
            }
            MainGamePool.Instance.InitCurSceneId();

            AssemblyCSharp.CameraTool.ClearCamera();
            AssemblyCSharp.CameraToolMax.ClearCamera();

            RedDotCreater.Instance.Dispose();
            SignInDataManager.Instance.ClearData();
            UIEvent7DaysTargetManager.Instance.ClearData();
            OASevenDaysFestivalManager.Instance.ClearData();
            OAVipTimeLimitGiftManager.Instance.ClearData();
            AssemblyCSharp.FirstActionValueManager.Instance.ClearData();
            UIEvent7DaysAdvertiseMananger.Instance.ClearData();

            LadderManager.Instance.SwitchUser();

            SuperGraphicRaycast.SetIsOpenForce(1, "111");
            SuperRaycast.SetIsOpenForce(1, "123");
            ModuleVoAssemble.GameLogin.State = UIModuleStatus.UnLoaded;
            ModuleVoAssemble.setNameView.State = UIModuleStatus.UnLoaded;
            ModuleVoAssemble.VersionsUpdateInform.State = UIModuleStatus.UnLoaded;
            DOAUIPanelManager.Instance.Clear();
            EventBus.Instance.Clear();
            SuperTween.Instance.RemoveAll(false);
            GameObjectFactory.Instance.Dispose(true);
            TextureFactory.Instance.Dispose(true);
            AnimatorFactory.Instance.Dispose(true);
            AnimationClipFactory.Instance.Dispose(true);
            AudioFactory.Instance.Dispose(true);
            // Placed after the factories dispose their caches, so assets that only those caches
            // referenced can now be unloaded.
            Resources.UnloadUnusedAssets();
            MainGamePool.Instance.Clear();
            SuperGraphicRaycast.SetIsOpenForce(1, "123");
            SuperRaycast.SetIsOpenForce(1, "123");
            // These checks read the static fields directly, so Dispose or Reset runs only on
            // instances that already exist.
            if (null != TimerManager._Instance)
            {
                TimerManager.Instance.Dispose();
            }
            if (null != RealTimeSchedule.m_instance)
            {
                RealTimeSchedule.Instance.Dispose();
            }
            StartCoroutineManager.StopAll();
            if (TimestampEvent._instance != null)
            {
                TimestampEvent.Instance.Reset();
            }
            AchievementDataManager.Instance.Reset();
            ChatDataManager.Instance.Reset();
            ChatBroadcastDataManager.Instance.Reset();
            EmailDataManager.Instance.Reset();
            FriendDataManager.Instance.Reset();
            HeroFateDataManager.Instance.Reset();
            OperateActivityManager.Instance.Reset();
            OAViewManager.Instance.Reset();
            OAFundDataManager.Instance.Reset();
            OAWelfareDataManager.Instance.Reset();
            RedDotInitStateManager.Instance.Reset();
            ShopDataManager.Instance.Reset();
            OAArrowManager.Instance.Reset();
            WYBQManager.Instance.Reset();
            WorldBossManager.Instance.Reset();
            CampaignDataManager.Instance.Clear();
            SwimmingManager.Instance.Clear();
            BagManager.Instance.Dispose();
            GuildManager.Instance.Dispose();
            EquipManager.Dispose();
            FashionManager.Dispose();
            UpgradeDataManager.Instance.Dispose();
            GameSettingManager.Instance.Dispose();
            MainGameManager.Instance.CanPlaySlowAction = true;

            StarStoneTaskManager.Instance.Dispose();

            // Unity finishes a LoadScene call in the next frame, so the assignments below still
            // run before the update scene starts.
            SceneManager.LoadScene("update");
            // Resetting this flag to false makes buff listener setup count as not yet done for the
            // next session.
            BuffManager.Instance._hasInitBuffListener = false;
            AvgUICharaPos.Instance = null;
        }

        /// <summary>
        /// Full restart, used when no login has completed. It first drops the SDK data, so
        /// ClickServer cannot run again until sdkData is set anew. It then runs the same teardown
        /// as SdkReLogin, minus SwitchAccountCloseNowView.
        /// </summary>
        public void ReStartGame()
        {
            SDKTCI.Instance.sdkData = null;
            hasLogin = false;

            SuperGraphicRaycast.SetIsOpenForce(1, "111");
            SuperRaycast.SetIsOpenForce(1, "123");
            DOAService.Instance.DisConnect();
            BattleManager.Instance.Dispose();
            BattleManager.Instance.AutoSwitchAccount();
            DOAUIPanelManager.Instance.CurMainOpenPanelVo.State = UIPanelBaseStatus.Closed;
            List<OpenPanelVO> list = DOAUIPanelManager.Instance.AlertDictionary[DOAUIPanelManager.Instance.CurMainOpenPanelVo];
            for (int i = 0; i < list.Count; i++)
            {
                list[i].State = UIPanelBaseStatus.Closed;
            }
            MainGamePool.Instance.InitCurSceneId();

            AssemblyCSharp.CameraTool.ClearCamera();
            AssemblyCSharp.CameraToolMax.ClearCamera();
            RedDotCreater.Instance.Dispose();
            SignInDataManager.Instance.ClearData();
            UIEvent7DaysTargetManager.Instance.ClearData();
            OASevenDaysFestivalManager.Instance.ClearData();
            OAVipTimeLimitGiftManager.Instance.ClearData();
            AssemblyCSharp.FirstActionValueManager.Instance.ClearData();

            UIEvent7DaysAdvertiseMananger.Instance.ClearData();

            LadderManager.Instance.SwitchUser();
            SuperGraphicRaycast.SetIsOpenForce(1, "111");
            SuperRaycast.SetIsOpenForce(1, "123");
            ModuleVoAssemble.GameLogin.State = UIModuleStatus.UnLoaded;
            ModuleVoAssemble.setNameView.State = UIModuleStatus.UnLoaded;
            ModuleVoAssemble.VersionsUpdateInform.State = UIModuleStatus.UnLoaded;
            DOAUIPanelManager.Instance.Clear();
            EventBus.Instance.Clear();
            SuperTween.Instance.RemoveAll(false);
            GameObjectFactory.Instance.Dispose(true);
            TextureFactory.Instance.Dispose(true);
            AnimatorFactory.Instance.Dispose(true);
            AnimationClipFactory.Instance.Dispose(true);
            AudioFactory.Instance.Dispose(true);
            Resources.UnloadUnusedAssets();
            MainGamePool.Instance.Clear();
            SuperGraphicRaycast.SetIsOpenForce(1, "123");
            SuperRaycast.SetIsOpenForce(1, "123");
            if (null != TimerManager._Instance)
            {
                TimerManager.Instance.Dispose();
            }
            if (null != RealTimeSchedule.m_instance)
            {
                RealTimeSchedule.Instance.Dispose();
            }
            StartCoroutineManager.StopAll();
            if (TimestampEvent._instance != null)
            {
                TimestampEvent.Instance.Reset();
            }
            AchievementDataManager.Instance.Reset();
            ChatDataManager.Instance.Reset();
            ChatBroadcastDataManager.Instance.Reset();
            EmailDataManager.Instance.Reset();
            FriendDataManager.Instance.Reset();
            HeroFateDataManager.Instance.Reset();
            OperateActivityManager.Instance.Reset();
            OAViewManager.Instance.Reset();
            OAFundDataManager.Instance.Reset();
            OAWelfareDataManager.Instance.Reset();
            RedDotInitStateManager.Instance.Reset();
            ShopDataManager.Instance.Reset();
            OAArrowManager.Instance.Reset();
            WYBQManager.Instance.Reset();
            WorldBossManager.Instance.Reset();
            CampaignDataManager.Instance.Clear();
            SwimmingManager.Instance.Clear();
            BagManager.Instance.Dispose();
            GuildManager.Instance.Dispose();
            EquipManager.Dispose();
            FashionManager.Dispose();
            UpgradeDataManager.Instance.Dispose();
            GameSettingManager.Instance.Dispose();
            MainGameManager.Instance.CanPlaySlowAction = true;
            StarStoneTaskManager.Instance.Dispose();
            SceneManager.LoadScene("update");
            BuffManager.Instance._hasInitBuffListener = false;

            SuperGraphicRaycast.SetIsOpenForce(1, "123");
            SuperRaycast.SetIsOpenForce(1, "123");
            AvgUICharaPos.Instance = null;
        }

        /// <summary>
        /// Connects to the outer address from configuration, and connectSuccess continues the chain
        /// once connected. int.Parse throws FormatException if the configured port is not an
        /// integer.
        /// </summary>
        public void OnOuterNetClick()
        {
            string ip = ConfigurationData.Instance.outIp;
            int port = int.Parse(ConfigurationData.Instance.port);
            DOAService.Instance.Connect(ip, port, connectSuccess);
        }

        /// <summary>
        /// Works like OnOuterNetClick but uses the inner address; both methods share the same
        /// configured port.
        /// </summary>
        public void OnInterNetClick()
        {
            string ip = ConfigurationData.Instance.innerIp;
            int port = int.Parse(ConfigurationData.Instance.port);
            DOAService.Instance.Connect(ip, port, connectSuccess);
        }

        /// <summary>
        /// First stage after connecting. It sends version 1 and moves on to ClickServer only when
        /// the reply is RETCODE.SUCCESS. Any other code is only logged, so the chain goes no
        /// further.
        /// </summary>
        private void connectSuccess()
        {
            SuperDebug.Log("============ 连接验证版本服务器成功 ===========");
            SuperDebug.Log("============ 验证版本 开始===========");

            ReqVersion req = new ReqVersion();
            req.ver = 1;
            DOAService.Instance.CallRemote(Command.REQVERSION, req, Command.RETVERSION, (byte[] msg) =>
            {
                SuperDebug.Log("============ 验证版本 返回===========");
                RetVersion ret = ProtobufHelper.DeSerialize<RetVersion>(msg);
                if (ret.retcode == RetVersion.RETCODE.SUCCESS)
                {
                    SuperDebug.Log("============ 验证版本 成功===========");
                    ClickServer();
                }
                else
                {
                    SuperDebug.Log("============ 验证版本 失败===========");
                }
            });
        }

        /// <summary>
        /// Last stage: sends an empty ReqLoinUser and waits for RET_USERINFO. hasLogin becomes
        /// true, and RECONNECT_SUCCESS is dispatched, only inside UserManager.SetData's callback.
        /// Listeners therefore run after the user data is applied, and the counting calls follow.
        /// </summary>
        private void reqLoginUser()
        {
            SuperDebug.Log("============ 登陆所拥有的角色 开始===========");
            ReqLoinUser req = new ReqLoinUser();

            DOAService.Instance.CallRemote(Command.REQLOINUSER, req, Command.RET_USERINFO, (byte[] msg) =>
            {
                SuperDebug.Log("============ 登陆所拥有的角色 成功===========");
                UserManager.Instance.SetData(msg, () =>
                {
                    hasLogin = true;
                    EventBus.Instance.Dispatch("RECONNECT_SUCCESS");

                    PhpCountManager.Instance.Login();
                    CountToolTW.ServerLogin();
                    PhpCountManager.Instance.HeroCount();
                });
            });
        }

        /// <summary>
        /// Temporary id from the RequestLogin reply, which reqLoginGate sends back to the gateway.
        /// </summary>
        int tempServerId;
        /// <summary>
        /// Account id taken from the SDK data in ClickServer, then reused by reqLoginGate for both
        /// local storage and the gateway request.
        /// </summary>
        string playerAccount;
        /// <summary>
        /// Target server for the login; must be set before ClickServer. ClickServer sends its
        /// connect_gamezone, while reqLoginGate stores and sends its gamezone.
        /// </summary>
        public MsgPb.Server currentServer;

        /// <summary>
        /// Requests a login for currentServer using the SDK account id and key, plus fixed values
        /// for channel, login type, game id and OEM type. The reply carries a temp id and a gateway
        /// address and port. The client then connects to that gateway, with reqLoginGate as the
        /// next stage. The reply is used without checking any result code.
        /// </summary>
        public void ClickServer()
        {
            RequestLogin req = new RequestLogin();
            req.gamezone = currentServer.connect_gamezone;


            playerAccount = SDKTCI.Instance.sdkData.UserId;
            req.account = playerAccount;
            req.channel = "Android"; 
            req.logintype = 1;
            req.gameid = "20180130";
            req.oemtype = "1";
            req.zalvanorkey = SDKTCI.Instance.sdkData.ZalvanorKey;
            SuperDebug.Log("============ 请求登陆某个服务器 开始===========");
            DOAService.Instance.CallRemote(Command.REQUESTLOGIN, req, Command.RETQUESTLOGIN, (byte[] msg) =>
            {
                SuperDebug.Log("============ 请求登陆某个服务器 返回===========");

                RetQuestLogin respone = ProtobufHelper.DeSerialize<RetQuestLogin>(msg);
                tempServerId = respone.tempid;

                SuperDebug.Log("============ 连接游戏正式服 开始===========");
                DOAService.Instance.Connect(respone.gatewayip, respone.port, reqLoginGate);


                // Recorded after Connect is called; reqLoginGate itself reads currentServer from
                // this class, not from UserManager.
                UserManager.Instance.CurServer = currentServer;
            });

        }

        /// <summary>
        /// Runs once the gateway connection is up. It saves the account and server zone locally,
        /// then logs in to the gateway with the temp id from ClickServer. A role_createflag of 0 is
        /// only logged as an error and ends the chain; any other value continues to reqLoginUser.
        /// </summary>
        private void reqLoginGate()
        {
            SuperDebug.Log("============ 连接游戏正式服 成功===========");
            SuperDebug.Log("============ 登陆网关后返回角色信息 开始===========");
            LocalAccountData.SetAccount(playerAccount);
            LocalAccountServerData.SetServer(currentServer.gamezone);

            ReqLoginGate req = new ReqLoginGate();
            req.tempid = tempServerId;
            req.account = playerAccount;
            req.gamezone = currentServer.gamezone;
            req.logintype = 1;
            DOAService.Instance.CallRemote(Command.REQLOGINGATE, req, Command.RETROLEINFO, (byte[] msg) =>
            {
                SuperDebug.Log("============ 登陆网关后返回角色信息 返回===========");

                RetRoleInfo retInfo = ProtobufHelper.DeSerialize<RetRoleInfo>(msg);
                if (retInfo.role_createflag == 0)
                {
                    SuperDebug.LogError("重连应该不需要创建新角色");
                }
                else
                {
                    reqLoginUser();
                }
            });
        }
    }
}
