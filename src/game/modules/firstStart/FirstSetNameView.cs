/*
 * Drives the screen shown on first entry: new players type or roll a name and create a role, while
 * returning players see their profile and press go. A successful create request is followed by a
 * login request whose reply feeds UserManager. The create path and the go path then either start
 * the demonstration battle or run a one-second loading bar. Update advances that bar while
 * m_isLoading is set, and full progress opens the main panel one frame later. Buttons ignore
 * clicks until a delayed call sets m_openTouch after each normal Open.
 */
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.config;
using game.common.ui.events;
using game.modules.firststart;
using game.modules.gameLogin;
using game.modules.phpcount;
using MsgPb;
using System;
using System.Collections;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.superTween;
using game.data;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace game.modules.firstStart
{
    public class FirstSetNameView : ViewBase
    {
#pragma warning disable 0649
        [UIChild("Image_BG")]
        private GameObject m_imgBG;
        /// <summary>
        /// Whatever its name suggests, this image is the confirm button: Awake attaches the
        /// create-role click handler to it.
        /// </summary>
        [UIChild("Image_wdly_shade")]
        private GameObject m_btnConfirm;
        [UIChild("Image_xgnc_name_bg")]
        private InputField m_inputName;
        [UIChild("Image_xgnc_dice")]
        private GameObject m_imgDice;
        [UIChild("Panel_new_player")]
        private GameObject m_panelNewPlayer;
        /// <summary>
        /// Hint shown only while the name field holds text; Awake hides it, and the value-change
        /// and dice handlers toggle it.
        /// </summary>
        [UIChild("Text_rc")]
        GameObject m_objTextShowHaveText;
        [UIChild("btn_go")]
        private GameObject m_btnGo;
        [UIChild("Image_hero_head")]
        private GameObject m_imgUserIcon;
        [UIChild("Panel_old_palyer")]
        private GameObject m_panelOldPlayer;
        [UIChild("Text_name_mz")]
        private Text m_textName;
        [UIChild("Text_dj_num")]
        private Text m_textLevel;
        [UIChild("Text_zdl_num")]
        private Text m_textFightPower;
        [UIChild("Text_qf_num")]
        private Text m_textServerNum;
        [UIChild("Text_qf_name")]
        private Text m_textServerName;
        [UIChild("Text_go")]
        private Text m_textGo;
        [UIChild("Panel_loading")]
        private GameObject m_panelLoading;
        [UIChild("Image_loading1_loading1_bg")]
        private Slider m_sliderLoading;
        [UIChild("Text_describe")]
        private Text m_textLoadingDescribe;
        /// <summary>
        /// Marker that slides along the loading bar; its x position is progress times
        /// m_progressBarLength.
        /// </summary>
        [UIChild("KasumiRun")]
	    private RectTransform m_kasumiRun;

/// <summary>
/// The name sent to the server. Only end-edit and the dice update it, not each keystroke, so it can
/// lag the field while the user is still typing.
/// </summary>
private string m_strCurrentInputName;
        private int m_dwCostDiamond;
        private FirstSetNameModel m_model;

        /// <summary>
        /// Click gate: it is false right after a normal Open and set true by a delayed call, so the
        /// confirm, go and dice handlers do nothing during that window.
        /// </summary>
        private bool m_openTouch;

	    private bool m_isLoading;
	    /// <summary>
	    /// Seconds the loading bar takes to fill, since Update adds Time.deltaTime to
	    /// m_loadingTimer and divides by this value.
	    /// </summary>
	    private float m_loadingDuration = 1f;
	    private float m_progressBarLength;
	    private float m_loadingTimer;

	    private MainScenePasswayObj passObj;
        #pragma warning restore 0649

        public FirstSetNameView() { }

        /// <summary>
        /// Fills the input with the character name currently held by UserManager and syncs
        /// m_strCurrentInputName, so a confirm without further edits sends that name.
        /// </summary>
        public void Reset()
        {
            m_strCurrentInputName = UserManager.Instance.UserInfo.charname;
            m_inputName.text = m_strCurrentInputName;
        }

        void Awake()
        {
            this.InitAllChildren();

            m_panelLoading.SetActive(false);
            m_objTextShowHaveText.SetActive(false);
            UIEventListener.Get(m_btnConfirm).onClick = OnBtnConfirmClickedCallback;
            m_inputName.onEndEdit.AddListener(OnEndEditNameCallback);
            m_inputName.onValueChanged.AddListener(OnValueChangeCallback);
            UIEventListener.Get(m_imgDice).onClick = OnDiceClickedCallback;
            UIEventListener.Get(m_btnGo).onClick = OnBtnGoClicked;

		    // Slider width is read once so SetLoadingProgress can turn a 0..1 progress into the
		    // marker's x offset; with a width of 400 and progress 0.25 the marker sits at x = 100.
		    this.m_progressBarLength = (this.m_sliderLoading.transform as RectTransform).rect.width;
		    this.passObj = StaticConfig.GetMainScenePasswayObj;
            TextureUtil.SetImageWithJpg(m_imgBG, this.passObj.passway_bg_img, GameUIPath.CacheBg);
        }

        void Update()
        {
            // Example: with a duration of 1 and frames of 0.02 seconds, progress reaches 0.5 after
            // 25 frames; at 1, SetLoadingProgress clears m_isLoading, which stops this branch.
            if (m_isLoading)
            {
                m_loadingTimer += Time.deltaTime;
                SetLoadingProgress(m_loadingTimer / m_loadingDuration);
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            m_model = model as FirstSetNameModel;
            SoundPlay.Instance.PlayMusicByID(passObj.enter_passway_bg_music);
            // Returning from the demonstration skips panel setup and the click gate: the flag is
            // cleared so the next open behaves normally, the intro movie plays and the loading bar
            // starts.
            if (m_model.IsDemonstrationBack)
            {
                m_model.IsDemonstrationBack = false;
                Handheld.PlayFullScreenMovie("cg_bef_2210002.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
                LoadingUI();
            }
            else
            {
                this.m_panelNewPlayer.SetActive(m_model.IsNewPlayer);
                this.m_panelOldPlayer.SetActive(!m_model.IsNewPlayer);
                // The name field and m_strCurrentInputName are both cleared on each normal open.
                this.m_inputName.text = string.Empty;
                this.m_strCurrentInputName = string.Empty;
                this.m_isLoading = false;

                // Returning players get the zone number and name, character name, level, fight
                // power and head icon filled from the model and UserManager.
                if (!m_model.IsNewPlayer)
                {
                    this.m_textServerNum.text = m_model.GameZone.ToString();
                    this.m_textServerName.text = GlobalData.GetServerName(m_model.GameZone);
                    this.m_textName.text = UserManager.Instance.UserInfo.charname;
                    this.m_textLevel.text = UserManager.Instance.UserInfo.level.ToString();
                    this.m_textFightPower.text = UserManager.Instance.GetPlayerFightPower().ToString();
                    TextureUtil.SetImageWithPng(m_imgUserIcon, StaticData.GetData<UserHeadObj>(UserManager.Instance.UserInfo.icon).user_head_icon, GameUIPath.GoodsIcon);
                }

                m_openTouch = false;
                // The delay goes through SuperTween; until it fires, every button handler returns
                // early.
                SuperTween.Instance.DelayCall(1, () => { m_openTouch = true; });
            }
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// Validates m_strCurrentInputName locally and alerts the returned reason on failure, so no
        /// request is sent for a rejected name.
        /// </summary>
        private bool CheckName()
        {
            string reason;
            var bPass = MakeNameIllegalObj.CheckPlayerName(m_strCurrentInputName, out reason);
            if (!bPass)
            {
                AlertPup.Instance().Alert(reason);
            }
            return bPass;
        }

        private void OnBtnConfirmClickedCallback(GameObject obj)
        {
            if(!m_openTouch)
            {
                return;
            }
            if (!CheckName())
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(passObj.passway_star_effect);
            ReqCreateRole pReqCreateRole = new ReqCreateRole();
            pReqCreateRole.gamezone = m_model.GameZone;
            pReqCreateRole.name = m_strCurrentInputName;
            // The reply is decoded as RetCreateRole: retcode 0 creates the role, 1 and 5 each get
            // their own message text, and any other code gets a generic one.
            DOAService.Instance.CallRemote<ReqCreateRole>(Command.REQCREATEROLE, pReqCreateRole, Command.RETCREATEROLE, (bytes) =>
            {
                RetCreateRole retCreateRole = ProtobufHelper.DeSerialize<RetCreateRole>(bytes);
                if (retCreateRole.retcode == 0)
                {
                    //创角
                    SDKTCI.Instance.CreateRole("20180130", SDKTCI.Instance.sdkData.UserId);
                    // Records locally that this device has logged in, then requests the full user
                    // info; loginSuccess continues from that reply.
                    LocalSettingData.SetInt("login_already", 1);
                    ReqLoinUser req = new ReqLoinUser();
                    DOAService.Instance.CallRemote<ReqLoinUser>(Command.REQLOINUSER, req, Command.RET_USERINFO, loginSuccess);
                }
                else if (retCreateRole.retcode == 1)
                {
                    AlertPup.Instance().AlertOfTextID("Tips_makename_error04");
                }
                else if (retCreateRole.retcode == 5)
                {
                    //含有敏感字符
                    AlertPup.Instance().AlertOfTextID("Tips_makename_error09");
                }
                else
                {
                    AlertPup.Instance().AlertOfTextID("Tips_makename_error05");
                }
            });
        }

        private void OnBtnGoClicked(GameObject obj)
        {
            if (!m_openTouch)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(passObj.passway_star_effect);
            m_panelOldPlayer.SetActive(false);
            // The demonstration runs only when both the StartBattle setting and the user's
            // demo_battle flag are false; otherwise the loading bar leads straight to the main
            // panel. loginSuccess applies the same test.
            if (!ConfigurationData.Instance.StartBattle && !UserManager.Instance.UserInfo.demo_battle)
            {
                //开始演示
                DemonstrationBattleManager.Instance.StartDemonstration();
            }
            else
            {
                LoadingUI();
            }
        }

        /// <summary>
        /// Truncates to at most 7 characters and writes the result to both the field and
        /// m_strCurrentInputName; for example "ABCDEFGHIJ" (10 characters) becomes "ABCDEFG"
        /// through Remove(7, 3).
        /// </summary>
        private void OnEndEditNameCallback(string content)
        {
            if (content.Length > 7)
            {
                content = content.Remove(7, content.Length - 7);
            }
            m_inputName.text = content;
            m_strCurrentInputName = content;
        }

        /// <summary>
        /// Ignores its argument and reads the field directly, so the hint tracks whatever text the
        /// input holds.
        /// </summary>
        private void OnValueChangeCallback(string arg0)
        {
            m_objTextShowHaveText.SetActive(!string.IsNullOrEmpty(m_inputName.text));
        }


        private void OnDiceClickedCallback(GameObject obj)
        {
            if (!m_openTouch)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(passObj.passway_sifter_effect);
            // The rolled name goes to both the field and m_strCurrentInputName so confirm can use
            // it without an end-edit.
            var name = MakeNameListObj.GetRandomName();
            m_inputName.text = name;
            m_strCurrentInputName = name;
            m_objTextShowHaveText.SetActive(!string.IsNullOrEmpty(m_inputName.text));
        }

        private void loginSuccess(byte[] msg)
        {
            // The login flag, registration count and demonstration-or-loading choice all sit in
            // the callback passed to SetData.
            UserManager.Instance.SetData(msg, () =>
            {
                GameLoginManager.Instance.hasLogin = true;
                PhpCountManager.Instance.Regiter();
                m_panelNewPlayer.SetActive(false);
                if (!ConfigurationData.Instance.StartBattle && !UserManager.Instance.UserInfo.demo_battle)
                {
                    //开始演示
                    DemonstrationBattleManager.Instance.StartDemonstration();
                }
                else
                {
                    LoadingUI();
                }
            });
        }

        /// <summary>
        /// Restarts the bar from zero and picks a random tip; Random.Range with int bounds excludes
        /// the upper bound, so the index stays inside tips.
        /// </summary>
        private void LoadingUI()
        {
            m_isLoading = true;
            m_loadingTimer = 0;
            m_panelLoading.SetActive(true);
            SetLoadingProgress(0);
            var obj = StaticData.GetData<LoadingSelectionObj>(54);
            m_textLoadingDescribe.text = TextCsv.Load(obj.tips[Random.Range(0, obj.tips.Length)]);
        }

        /// <summary>
        /// Below 1 the slider and marker follow progress. At 1 or more it stops Update's timer,
        /// snaps both to the end and starts the main-panel coroutine; clearing m_isLoading keeps
        /// that from happening twice.
        /// </summary>
        private void SetLoadingProgress(float progress)
        {
            if (progress < 1)
            {
                this.m_sliderLoading.value = progress;
                this.m_kasumiRun.anchoredPosition = new Vector3(this.m_progressBarLength * progress, 0);
            }
            else
            {
                m_isLoading = false;
                m_loadingTimer = 0;
                this.m_sliderLoading.value = 1;
                this.m_kasumiRun.anchoredPosition = new Vector3(this.m_progressBarLength, 0);
                StartCoroutineManager.Start(OpenMainView());
            }
        }

        /// <summary>
        /// Waits one frame before opening the main panel, so the frame with the full bar renders
        /// first.
        /// </summary>
        IEnumerator OpenMainView()
        {
            yield return null;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
        }
    }
}
