/*
 * Drives the login screen from SDK sign-in to the first in-game panel. Open resets the view and
 * starts the SDK login, and the "SDKLOGIN" event then connects to the version server chosen by
 * NetType. After the version check it fetches the server list and preselects a zone. The start tap
 * sends RequestLogin, connects to the returned gateway, and reqLoginGate chooses between the
 * new-player path and loading the existing role. Both paths end in OpenNextUI, which shows a
 * loading bar and rotating tip text until GameLoginLoading finishes and the set-name panel opens.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using jalvonia.game.common.network;
using MsgPb;
using game.modules.server;
using jalvonia.game.common;
using game.common;
using game.common.ui;
using Assets.Scripts.lib.eventBus;
using AssemblyCSharp;
using game.common.config;
using game.modules.gamelogin;
using game.modules.gamemain;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.textureFactory;
using Assets.Scripts.lib.localData;
using game.modules.phpcount;
using utils;
namespace game.modules.gameLogin{
	public class GameLoginView:ViewBase{
        [UIChildAttribute("Button_qhzh")]
        private GameObject _switchBtn;
        /// <summary>
        /// Prefix of the local-settings key that holds the last chosen zone. NetType is appended,
        /// so the inner and outer networks keep separate values, e.g. "last_server" plus 0 gives
        /// "last_server0".
        /// </summary>
        public const string LAST_SERVER = "last_server";
        public const string MINE_SERVER = "mine_server";
        /// <summary>
        /// Temporary id returned by RequestLogin and echoed in ReqLoginGate; it stays -1 until that
        /// reply arrives.
        /// </summary>
        int tempServerId = -1;
        /// <summary>
        /// Zone the player picked. Unlike connect_gamezone, this is the zone sent to the gate,
        /// saved locally and passed to the set-name panel.
        /// </summary>
        private int _gamezone = 0;
        /// <summary>
        /// Despite its name, this is the Image found under child Login_blackbg. Its raycastTarget
        /// stays false until the server list has arrived, so it is not hit by taps before then.
        /// </summary>
        [UIChildAttribute("Login_blackbg")]
        private Image Button_ksyx;
        [UIChildAttribute("Button_ksyx")]
		private GameObject TextBegin;

		private string m_strVersion = string.Empty;
        /// <summary>
        /// Set only by the version-update panel's callback; OnPlayGame ignores taps while it is
        /// false.
        /// </summary>
        private bool m_openTouch = false;
        [UIChildAttribute("Panel_xuanqu")]
        private GameObject Panel_xuanqu;
        [UIChildAttribute("Image_icon1")]
        private GameObject Image_icon1;
        [UIChildAttribute("Text_qu_num")]
        private Text Text_qu_num;
        [UIChildAttribute("Text_qu_name")]
        private Text Text_qu_name;
        private MsgPb.Server _curServer;
        [UIChildAttribute("Button_dlzh")]
        private GameObject _loginBtn;
        [UIChildAttribute("Text_bbh")]
        private Text m_textVersion;
        [UIChildAttribute("this")]
        private Animator m_animator;
        [UIChildAttribute("Panle_loading")]
        private GameObject m_panelLoading;
        [UIChildAttribute("Image_loading_frame")]
        private Image m_imgSlider;
        [UIChildAttribute("Text_describe")]
        private Text m_textLoadText;
        
        /// <summary>
        /// Seconds between loading-tip changes; Awake overwrites this default from config.
        /// </summary>
        private float m_waitTime = 0.8f;
        private string[] showText = { 
            "loading_random_text01",  
            "loading_random_text02", 
            "loading_random_text03",
            "loading_random_text04",
            "loading_random_text05",
        };
        public GameLoginView()
        {

        }
        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            // The config value is in milliseconds. Multiplying by 1f makes the division floating
            // point, so 2500 gives 2.5 seconds instead of 2.
            m_waitTime = StaticData.GetData<CommonObj>(1).loading_text_exchange * 1f / 1000;
            _switchBtn.SetActive(false);
            m_textVersion.text = string.Empty;
            UIEventListener.Get(Button_ksyx.gameObject).onClick = OnPlayGame;
            UIEventListener.Get(Panel_xuanqu).onClick = OnSelectServerClick;
            EventBus.Instance.Add("SDKLOGIN", OnSDKLogin);

        }
        private void Update()
        {
            // Tips rotate only between OpenNextUI and its load-complete callback.
            if (!m_isLoading)
                return;
            // Frame time accumulates until m_waitTime has passed; with 0.8 the tip changes about
            // every 0.8 seconds plus one frame.
            if (m_currentTime < m_waitTime)
            {
                m_currentTime += Time.deltaTime;
                return;
            }
            m_currentTime = 0;
            // Random.Range with int arguments excludes the upper bound, so indices run 0 to 4,
            // matching the five tip keys.
            m_textLoadText.text = TextCsv.Load(showText[UnityEngine.Random.Range(0, 5)]);
        }
        void OnLoginCameraAnimEnd(SimpleEvent obj)
        {
            // Re-enables the gyroscope camera that Open and the gate login turn off.
            var gyro = GetComponent<CamGyroscope>();
            if (gyro!=null)
            {
                gyro.enabled = true;
            }

        }
        bool _isSdkLogin=false;
        public void Init()
        {
            _isSdkLogin = true;
            TextBegin.SetActive(true);
            _loginBtn.SetActive(false);
            InitStart();
        }
        private void InitStart()
        {
            // Runs only after Init, which the SDK login event reaches; Open clears the flag.
            if (_isSdkLogin)
            {
                SoundPlay.Instance.PlayMusicByID(1);
                // NetType 0 selects the inner address and 1 the outer one. Any other value opens
                // no connection, so the server list never arrives and the start image never
                // becomes clickable.
                if (ConfigurationData.Instance.NetType == 0)
                {
                    OnInterNetClick();
                }
                else if (ConfigurationData.Instance.NetType == 1)
                {
                    OnOuterNetClick();
                }
                VersionsUpdateInform.VersionsUpdateInformViewModel model = new VersionsUpdateInform.VersionsUpdateInformViewModel();
                // Unlocks the start tap once the version-update panel reports back.
                model.CallBack = () =>
                {
                    m_openTouch = true;
                };
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.VersionsUpdateInform, model);
            }
        }
        bool _hasClickStartBtn = false;
        private void OnPlayGame(GameObject go)
        {
            // A tap proceeds only if the update panel has finished, no login request is in flight,
            // and the chosen server's status is not 0.
            if (!m_openTouch)
                return;
            if (_hasClickStartBtn)
                return;
            if (GameLoginManager.Instance.currentServer.status == 0)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                AlertPup.Instance().AlertOfTextID("Tips_login_01");
                return;
            }
            // Set before the request so repeated taps send only one RequestLogin. It is cleared
            // again when the server returns retcode 3 or the role flag is 3.
            _hasClickStartBtn = true;
            SoundPlay.Instance.PlayEffectByID(2);
            ClickServer();
        }

        public void ClickServer()
        {
            RequestLogin requestS2CLogin = new RequestLogin();
            // The request targets connect_gamezone, while _gamezone keeps the picked zone for the
            // gate login and local records.
            requestS2CLogin.gamezone = _curServer.connect_gamezone;
            _gamezone = _curServer.gamezone;
            // Kept in a field because reqLoginGate, which runs later after the gateway connect,
            // sends the same account.
            playerAccount = SDKTCI.Instance.sdkData.UserId;
            requestS2CLogin.account = playerAccount;
            requestS2CLogin.channel = "Android";
            requestS2CLogin.logintype = 1;
            requestS2CLogin.gameid = "20180130";
            requestS2CLogin.oemtype = "1";
            requestS2CLogin.zalvanorkey = SDKTCI.Instance.sdkData.ZalvanorKey;

            SuperDebug.Log("============ 请求登陆某个服务器 开始===========");
            // The reply arrives as RETQUESTLOGIN. Retcode 3 aborts and re-enables the start tap;
            // any other code proceeds to the gateway.
            DOAService.Instance.CallRemote<RequestLogin>(Command.REQUESTLOGIN,
                requestS2CLogin, Command.RETQUESTLOGIN, msg =>
                {
                    SuperDebug.Log("============ 请求登陆某个服务器 返回===========");
                    RetQuestLogin retLogin = ProtobufHelper.DeSerialize<RetQuestLogin>(msg);
                    if (retLogin.retcode == 3)
                    {
                        _hasClickStartBtn = false;
                        AlertPup.Instance().AlertOfTextID("UI_Common_Text_189");
                        return;
                    }
                    tempServerId = retLogin.tempid;
                    SuperDebug.Log("============ 连接游戏正式服 开始===========");
                    // Connects to the gateway address from the reply; reqLoginGate runs once that
                    // connection succeeds.
                    DOAService.Instance.Connect(retLogin.gatewayip, retLogin.port, reqLoginGate);
                    UserManager.Instance.CurServer = _curServer;
                    
                });



        }

        /// <summary>
        /// Each open returns the view to its pre-login state: tips off, start tap locked, server
        /// and loading panels hidden, gyroscope off. It then resets the network layer and starts
        /// the SDK login.
        /// </summary>
        public override void Open(PanelModelBase model)
		{
            base.Open(model);
            GameRoot.HaveLoginBattle = false;
            m_currentTime = 0;
            m_textVersion.text = TextCsv.Load("UI_login_version", ConfigurationData.Instance.showVersion);
            TextBegin.SetActive(false);
			m_openTouch = false;
            _isSdkLogin = false;
            _hasClickStartBtn = false;
            Button_ksyx.raycastTarget = false;
            Panel_xuanqu.SetActive(false);
            m_panelLoading.SetActive(false);
            // The view is handed to GameLoginManager and DOAService is reset before SDKTCI.Login.
            // The SDK result comes back through the "SDKLOGIN" event subscribed in Awake.
            GameLoginManager.Instance.Init(this);
            DOAService.Instance.Init();
            DOAService.Instance.RegisterServerPush();
            EventBus.Instance.InitManagerEvent();
            _loginBtn.SetActive(false);
            SDKTCI.Instance.Login();
            var gyro = GetComponent<CamGyroscope>();
            if (gyro != null)
            {
                gyro.enabled = false;
            }

        }
        public void OnSDKLogin(SimpleEvent se)
        {
            // Login proceeds only while the GameLogin module is idle.
            if (ModuleVoAssemble.GameLogin.State == ModuleState.Idle)
            {
                Init();
            }
        }
        private void OnSwichAccountBtnClick(GameObject go)
        {
        }
        #region 外网登陆服务器
        void OnOuterNetClick()
        {
            string serverIP = ConfigurationData.Instance.outIp;
            // int.Parse throws if the configured port is not an integer.
            int serverPort = int.Parse(ConfigurationData.Instance.port);
            DOAService.Instance.Connect(serverIP, serverPort, connectSuccess);

        }
        #endregion

        #region 内网登陆服务器
        void OnInterNetClick()
        {
            string serverIp = ConfigurationData.Instance.innerIp;
            int serverPort = int.Parse(ConfigurationData.Instance.port);
            DOAService.Instance.Connect(serverIp, serverPort, connectSuccess);
        }
        #endregion

        /// <summary>
        /// Callback for the version-server connection. It sends ReqVersion with ver 1 and requests
        /// the server list on SUCCESS; on failure it only logs, leaving the start tap disabled.
        /// </summary>
        private void connectSuccess()
        {
            SuperDebug.Log("============ 连接验证版本服务器成功 ===========");
            SuperDebug.Log("============ 验证版本 开始===========");
            ReqVersion reqVersion = new ReqVersion();
            reqVersion.ver = 1;
            DOAService.Instance.CallRemote<ReqVersion>(Command.REQVERSION, reqVersion, Command.RETVERSION, r =>
            {
                SuperDebug.Log("============ 验证版本 返回===========");
                RetVersion retVersion = ProtobufHelper.DeSerialize<RetVersion>(r);
                if (retVersion.retcode == MsgPb.RetVersion.RETCODE.SUCCESS)
                {
                    SuperDebug.Log("============ 验证版本 成功===========");
                    reqServerList();
                }
                else
                {
                    SuperDebug.Log("============ 验证版本 失败===========");
                }
            });
        }

        /// <summary>
        /// Latest server list. SetServer and the select-server panel both read from it, so they
        /// depend on the list reply arriving first.
        /// </summary>
        RetServerList retServerList;

        private void reqServerList()
        {
            SuperDebug.Log("============ 请求服务器列表 开始===========");
            RequestServer reqServer = new RequestServer();
            DOAService.Instance.CallRemote<RequestServer>(Command.REQUESTSERVER, reqServer, Command.RETSERVERLIST, msg =>
            {
                SuperDebug.Log("============ 请求服务器列表 返回===========");
                retServerList = ProtobufHelper.DeSerialize<RetServerList>(msg);
                Panel_xuanqu.SetActive(true);
                // The zone falls back in order: the saved zone for this NetType, then the zone in
                // the reply, then the first listed zone. For example, a saved value of 0 and a
                // reply zone of 5 give 5.
                int last_server = LocalSettingData.GetInt(LAST_SERVER + ConfigurationData.Instance.NetType);
                last_server = last_server <= 0 ? retServerList.gamezone : last_server;
                last_server = last_server <= 0 ? retServerList.list[0].gamezone : last_server;
                SetServer(last_server);

                // Only from here can the start image receive taps.
                Button_ksyx.raycastTarget = true;
            });
        }
        /// <summary>
        /// 选服
        /// </summary>
        /// <param name="go"></param>
        private void OnSelectServerClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ServerListViewModel model = new ServerListViewModel();
            model.ServerList = retServerList.list;
            // The select-server panel reports the player's choice through SetServer.
            model.callBack = SetServer;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.selectServer, model);
        }
        void SetServer(int gamezone)
        {
            // A zone not found in the list falls back to the first server.
            _curServer = retServerList.list.Find(s => s.gamezone == gamezone);
            _curServer = _curServer == null ? retServerList.list[0] : _curServer;
            GameLoginManager.Instance.currentServer = _curServer;
            int status = (int)_curServer.status;
            string icon = "server_icon_bm";

            // Status 0 wins over the bit checks, and bit 2 is tested before bit 1. So status 3
            // shows server_icon_bm, status 1 shows server_icon_kx, and with neither bit set the
            // default server_icon_bm stays.
            if (status == 0)
                icon = "server_icon_wh";
            else if ((status & 2) > 0)
                icon = "server_icon_bm";
            else if ((status & 1) > 0)
                icon = "server_icon_kx";
            TextureUtil.SetImageWithPng(Image_icon1, icon, GameUIPath.Main);
            // Zone number followed by a localized suffix.
            Text_qu_num.text = string.Format("{0}{1}",_curServer.gamezone, TextCsv.Load("Localize_Text_Tool_2579"));
            Text_qu_name.text = GlobalData.GetServerName(_curServer.gamezone);

            int last_server = LocalSettingData.GetInt(LAST_SERVER + ConfigurationData.Instance.NetType);
            // The setting is written only when the zone changed.
            if (last_server != _curServer.gamezone)
            {
                LocalSettingData.SetInt(LAST_SERVER + ConfigurationData.Instance.NetType, _curServer.gamezone);
            }
        }


        string playerAccount;
        void reqLoginGate()
        {
            SuperDebug.Log("============ 连接游戏正式服 成功===========");
            SuperDebug.Log("============ 登陆网关后返回角色信息 开始===========");
            // Account and zone are saved locally before role data is requested.
            LocalAccountData.SetAccount(playerAccount);
            LocalAccountServerData.SetServer(_gamezone);
            ReqLoginGate reqLoginGateS2C = new ReqLoginGate();
            reqLoginGateS2C.tempid = tempServerId;
            reqLoginGateS2C.account = playerAccount;
            reqLoginGateS2C.gamezone = _gamezone;
            reqLoginGateS2C.logintype = 1;
            DOAService.Instance.CallRemote<ReqLoginGate>(Command.REQLOGINGATE,
                 reqLoginGateS2C, Command.RETROLEINFO, msg =>
                 {
                     SuperDebug.Log("============ 登陆网关后返回角色信息 返回===========");
                     RetRoleInfo retRoleInfo = ProtobufHelper.DeSerialize<RetRoleInfo>(msg);
                     SuperDebug.Log("==============后台返回uid===================" + retRoleInfo.suid);
                     // A role_createflag of 3 re-enables the start tap and restarts the whole
                     // chain from the version-server connection. A flag of 0 means a role must be
                     // created; any other value loads the existing role.
                     if (retRoleInfo.role_createflag == 3)
                     {
                         _hasClickStartBtn = false;
                         AlertPup.Instance().AlertOfTextID("UI_Common_Text_188");
                         if (ConfigurationData.Instance.NetType == 0)
                         {
                             OnInterNetClick();
                         }
                         else if (ConfigurationData.Instance.NetType == 1)
                         {
                             OnOuterNetClick();
                         }
                     }
                     else
                     {
                         var gyro = GetComponent<CamGyroscope>();
                         if (gyro != null)
                         {
                             gyro.enabled = false;
                         }

                         // The loading panel replaces the server picker before either path starts.
                         InitLoadPanel();
                         if (retRoleInfo.role_createflag == 0)
                         {
                             reqCreateRole();
                         }
                         else
                         {
                             reqLoginUser();
                         }
                     }
                     
                 });


        }

        private void InitLoadPanel()
        {
            m_panelLoading.SetActive(true);
            m_imgSlider.fillAmount = 0;
            Panel_xuanqu.SetActive(false);
            m_textLoadText.text = TextCsv.Load(showText[UnityEngine.Random.Range(0, 5)]);
            TextBegin.SetActive(false);
        }
        private void OpenNextUI(bool isNewPlayer)
        {
            // Both callbacks are assigned before StartLoad so they are in place when loading
            // reports progress or completion.
            GameLoginLoading.Instance.LoadProgressCallback = SetSliderValue;
            m_isLoading = true;
            // On completion the tips stop, the loading panel closes, and the set-name panel opens
            // with the new-player flag and _gamezone.
            GameLoginLoading.Instance.LoadCompleteCallback = () =>
            {
                m_isLoading = false;
                m_panelLoading.SetActive(false);
                AlertPup.Instance().Init();
                MainGamePool.Instance.InitHeroRotateScene();
                FirstSetNameModel model = new FirstSetNameModel();
                model.IsNewPlayer = isNewPlayer;
                model.GameZone = _gamezone;
                TextureFactory.Instance.Dispose(false);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.setNameView, model, false);
            };
            GameLoginLoading.Instance.StartLoad(isNewPlayer);
        }
        private void SetSliderValue(float obj)
        {
            // fillAmount follows the progress value reported by GameLoginLoading.
            m_imgSlider.fillAmount = obj;
        }
        private void reqCreateRole()
        {
            // New players skip ReqLoinUser and go straight to loading with isNewPlayer true.
            OpenNextUI(true);
           
        }
        float m_currentTime = 0;
        bool m_isLoading = false;
        private void reqLoginUser()
        {
            SuperDebug.Log("============ 登陆所拥有的角色 开始===========");
            ReqLoinUser reqLoginUser = new ReqLoinUser();
            DOAService.Instance.CallRemote<ReqLoinUser>(Command.REQLOINUSER, reqLoginUser, Command.RET_USERINFO, msg =>
            {
                SuperDebug.Log("============ 登陆所拥有的角色 成功===========");
                // UserManager parses the user reply first. Only inside its callback is the login
                // marked done, stats reported and loading started with isNewPlayer false.
                UserManager.Instance.SetData(msg, () =>
                {
                    GameLoginManager.Instance.hasLogin = true;
                    PhpCountManager.Instance.Login();
                    #region taiwanCount
                    CountToolTW.ServerLogin();
                    #endregion
                    PhpCountManager.Instance.HeroCount();
                    OpenNextUI(false);

                });

            });
        }
	}
}
