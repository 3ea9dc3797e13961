/*
 * Drives the star stone draw screen. It loads a 3D scene prefab under the main layer, fills price
 * and counter labels from config and server data, and sends draw requests for the gold, diamond,
 * ticket and free single and five-draw buttons. A successful reply starts the scene animator and
 * reports the spend and the drawn item ids. A coroutine then follows the animator's clip names and
 * normalized time to play a second sound, open the result panel and finally clear the busy state.
 * The result panel talks back through two event bus events: one restores this screen's alpha,
 * shared panels and buttons, and the other hands over a new reply for another draw. The manager's
 * IsRollingStarStone flag blocks new draws and the preview and exchange buttons, and together with
 * m_IsRollEffectPlaying it stops Back and Close from tearing down the scene mid-draw.
 */
using MsgPb;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using game.modules.phpcount;
using jalvonia.game.common.manager;
using Assets.Scripts.game.common.ui;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using game.common;
using game.common.ui.events;
using game.common.info.data;
using System.Collections.Generic;
using utils;

namespace game.modules.starstone.rollstarstone
{
    public class UIRollStarStoneView : ViewBase
    {
        /// <summary>
        /// Trigger name set on the scene animator each time a draw animation starts.
        /// </summary>
        private const string m_EffectRollTrigger = "roll";
        // 抽将动画 播放时下的动效名称(沿用神池)
        private const string m_EffectIdleEffectName = "A_eff_UIStarStoneCardPrefab_xingshi_idle";
        /// <summary>
        /// The coroutines compare the current clip name on layer 0 with this name and the idle
        /// name. While this clip plays, the draw is in progress, and the idle clip becoming current
        /// again marks the end.
        /// </summary>
        private const string m_EffectRollEffectName = "A_eff_UIStarStoneCardPrefab_xingshi_play";

        /// <summary>
        /// Cycle length for the gold and diamond counter texts. The server's open count modulo this
        /// value picks which text and which count to show.
        /// </summary>
        private const int m_DrawFiveStarStone = 5;

        [UIChildAttribute("btn_zyyl")]
        private Button m_AwardPreviewBtn;

        [UIChildAttribute("btn_jfdh")]
        private Button m_ExchangeBtn;

        [UIChildAttribute("btn_gold1")]
        private Button m_OneTimeGoldBtn;

        [UIChildAttribute("btn_gold5")]
        private Button m_FiveTimesGoldBtn;

        [UIChildAttribute("btn_diamond1")]
        private Button m_OneTimeDiamondBtn;

        [UIChildAttribute("btn_diamond5")]
        private Button m_FiveTimesDiamondBtn;

        [UIChildAttribute("Text_jf_num")]
        private Text m_StarStoneNum;

        [UIChildAttribute("Text_gold_num1")]
        private Text m_OneTimeGoldText;

        [UIChildAttribute("Text_gold_num5")]
        private Text m_FiveTimesGoldText;

        [UIChildAttribute("Text_gold_remain_num1")]
        private Text m_GoldRemainTimeText;

        [UIChildAttribute("Text_diamond_num1")]
        private Text m_OneTimeDiamondText;

        [UIChildAttribute("Text_diamond_num5")]
        private Text m_FiveTimesDiamondText;

        [UIChildAttribute("Text_diamond_remain_num1")]
        private Text m_DiamondRemainTimeText;

        [UIChildAttribute("Panel_diamond_num1")]
        private GameObject m_OneTimeDiamondPricePanel;

        [UIChildAttribute("Text_diamond1")]
        private GameObject m_OneTimeDiamondBtnTextObj;

        [UIChildAttribute("Text_diamond1_free")]
        private GameObject m_FreeTextObj;

        [UIChildAttribute("Panel_diamond_num5")]
        private GameObject m_FiveTimesDiamondPricePanel;

        [UIChildAttribute("Panel_db_num1")]
        private GameObject m_OneTimeDbPricePanel;

        [UIChildAttribute("Text_db_num1")]
        private Text m_OneTimeDbPrice;

        [UIChildAttribute("Panel_db_num5")]
        private GameObject m_FiveTimesDbPricePanel;

        [UIChildAttribute("Text_db_num5")]
        private Text m_FiveTimesDbPrice;

        [UIChildAttribute("Panel_anim_click")]
        private GameObject m_AnimClickPanel;

        /// <summary>
        /// Hold the one_times and ten_times of the latest draw reply, whether it came from a button
        /// or from the result view.
        /// </summary>
        private int m_OneTimes = 0;
        private int m_TenTimes = 0;
        private int m_OneRemainderTimes = 0;
        private int m_TenRemainderTimes = 0;

        /// <summary>
        /// Set when a draw animation starts and cleared once the coroutine sees the idle clip
        /// again, or when the result view's close event arrives. While it is set, Back and Close
        /// return without doing anything.
        /// </summary>
        private bool m_IsRollEffectPlaying;

        private CanvasGroup m_MainCanvasGroup;

        // 抽将场景容器
        private GameObject m_RollStarStoneScene;

        // 抽将动画
        private Animator m_RollAnimator;

        /// <summary>
        /// Bag item id of the draw ticket. Awake replaces this initial value with the config's
        /// star_box_token_id.
        /// </summary>
        private int m_TicketId = 4190005;

        /// <summary>
        /// These are public, so Unity serializes them and an inspector value overrides the
        /// initializer. Both are normalized times within the draw clip: at 0.45 the second sound
        /// plays once, and at 0.7 the result panel opens. Each frame the sound check runs before
        /// the break check, so the sound only plays if its time is not later than m_PlayEffectTime.
        /// </summary>
        public float m_PlayEffectTime = 0.7f;
        public float m_BoomSoundTime = 0.45f;
        /// <summary>
        /// Animator speed applied when the player taps the click panel during a draw. Each new draw
        /// sets the speed back to 1.
        /// </summary>
        private float m_PlayAnimSpeed = 2f;

        private void Awake()
        {
            // The UIChildAttribute fields are used right after this call, so it has to run first.
            this.InitAllChildren();

            // 按钮事件注册
            m_AwardPreviewBtn.onClick.AddListener(OnPreviewBtnClicked);
            m_ExchangeBtn.onClick.AddListener(OnExchangeBtnClicked);
            m_OneTimeGoldBtn.onClick.AddListener(OnOneTimeGoldBtnClicked);
            m_FiveTimesGoldBtn.onClick.AddListener(OnFiveTimesGoldBtnClicked);
            m_OneTimeDiamondBtn.onClick.AddListener(OnOneTimeDiamondBtnClicked);
            m_FiveTimesDiamondBtn.onClick.AddListener(OnFiveTimesDiamondBtnClicked);
            // The draw code activates this panel when a draw animation starts and the coroutines
            // deactivate it once the idle clip returns.
            UIEventListener.Get(m_AnimClickPanel).onClick = OnAnimClickPanelClicked;

            // Prices come from config record 1: the fields ending in 02 feed the gold labels and
            // those ending in 01 feed the diamond labels. They are set once here and are not
            // refreshed when the view reopens.
            var obj = StaticData.GetData<CommonObj>(1);
            m_OneTimeGoldText.text = obj.star_open_box_price02.ToString();
            m_FiveTimesGoldText.text = obj.star_ten_open_box02.ToString();
            m_OneTimeDiamondText.text = obj.star_open_box_price01.ToString();
            m_FiveTimesDiamondText.text = obj.star_ten_open_box01.ToString();

            m_TicketId = obj.star_box_token_id;

            // Draws fade the whole view out and back in through this group's alpha.
            m_MainCanvasGroup = this.gameObject.GetComponent<CanvasGroup>();
        }

        public override void Open(PanelModelBase model)
        {
            // Clears any busy flag left from an earlier session so the draw buttons respond.
            UIRollStarStoneManager.Instance.IsRollingStarStone = false;

            // The scene prefab is loaded only on the first open or after Back or Close destroyed
            // it. base.Open and the view setup wait for the load callback, so the panel does not
            // open until the scene exists.
            if (m_RollStarStoneScene == null)
            {
                System.Action<GameObject> gocb = (go) =>
                {
                    // Parents the scene under the main layer without keeping its world position,
                    // then resets the local transform so the scene sits at the layer's origin.
                    go.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localEulerAngles = Vector3.zero;
                    go.transform.localScale = Vector3.one;

                    m_RollStarStoneScene = go;

                    m_RollAnimator = go.GetComponent<Animator>();
                    // 设定本视图特有的相机数值
                    SetMainCamera();

                    base.Open(model);

                    StartCoroutineManager.Start(InitViewInfo(model));
                };
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIStarStoneCardPrefab_xingshi.prefab", gocb, true);
            }
            else
            {
                // A scene kept from an earlier open is only reactivated, but the camera settings
                // are applied on every open, not just after a load.
                m_RollStarStoneScene.SetActive(true);
                // 设定本视图特有的相机数值
                SetMainCamera();
                base.Open(model);
                StartCoroutineManager.Start(InitViewInfo(model));
            }
        }

        public override void Back()
        {
            // A running animation or a pending request makes Back a no-op, so the scene and its
            // animator stay alive for the coroutine that reads them.
            if (m_IsRollEffectPlaying)
            {
                return;
            }

            if (UIRollStarStoneManager.Instance.IsRollingStarStone)
            {
                return;
            }

            // Destroying and nulling the scene makes the next Open load the prefab again. The
            // three listeners added in InitViewInfo are removed here with the same handlers.
            GameObject.Destroy(m_RollStarStoneScene);       
            m_RollStarStoneScene = null;
            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", UpdateCurrencyNum);
            EventBus.Instance.Remove(UIRollStarStoneManager.CLOSE_ROLL_STARSTONE_RESULT_VIEW,
                ReceiveHideResultViewEvent);
            EventBus.Instance.Remove(UIRollStarStoneManager.START_ROLL_STARSTONE_FROM_RESULT_VIEW,
                ReceiveStartRollEvent);
            base.Back();
        }

        public override void Close()
        {
            if (m_IsRollEffectPlaying)
            {
                return;
            }

            if (UIRollStarStoneManager.Instance.IsRollingStarStone)
            {
                return;
            }

            GameObject.Destroy(m_RollStarStoneScene);
            m_RollStarStoneScene = null;
            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", UpdateCurrencyNum);
            EventBus.Instance.Remove(UIRollStarStoneManager.CLOSE_ROLL_STARSTONE_RESULT_VIEW,
                ReceiveHideResultViewEvent);
            EventBus.Instance.Remove(UIRollStarStoneManager.START_ROLL_STARSTONE_FROM_RESULT_VIEW,
                ReceiveStartRollEvent);

            // Unlike Back, Close refreshes the draw button labels from the ticket count and free
            // draws before closing.
            UpdateBtnsState();
            base.Close();
        }

        // 视图特定数值的相机
        void SetMainCamera()
        {
            // Camera.main is null when no enabled camera carries the MainCamera tag, and in that
            // case the camera is left as it is.
            if (Camera.main != null)
            {
                Camera.main.transform.position = Vector3.zero;
                Camera.main.transform.eulerAngles = Vector3.zero;
                AssemblyCSharp.CameraTool.SetCameraFieldOfView(Camera.main, 55);
                Camera.main.farClipPlane = 1250;
            }
        }

        private IEnumerator InitViewInfo(PanelModelBase model)
        {
            // These subscriptions are added on every open and removed in Back and Close. The
            // currency label is filled at once, and the server is asked for open counts and free
            // draws; its reply refreshes the counters and buttons.
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", UpdateCurrencyNum);
            EventBus.Instance.Add(UIRollStarStoneManager.CLOSE_ROLL_STARSTONE_RESULT_VIEW,
                ReceiveHideResultViewEvent);
            EventBus.Instance.Add(UIRollStarStoneManager.START_ROLL_STARSTONE_FROM_RESULT_VIEW,
                ReceiveStartRollEvent);
            UpdateCurrencyNum(null);
            RequestDiamondBoxInfo();

            if (model != null)
            {
                // Waits for the end of the frame before redirecting to the exchange view when the
                // model asks for it; with a null model there is no wait. The model is cast to
                // RollStarStoneViewModel.
                yield return Yielders.EndOfFrame;
                var viewModel = model as RollStarStoneViewModel;
                if (viewModel.IsGotoChipsExchangeView)
                {
                    WrapViewManager.Instance.WrapView(EFuncUnlockType.JStarStoneExchangeView);
                }
            }

            m_MainCanvasGroup.alpha = 1;
            DOAUIPanelManager.Instance.ShowConst(ModuleVoAssemble.MainResource);
            DOAUIPanelManager.Instance.ShowConst(ModuleVoAssemble.Comeback);
        }

        private void UpdateBtnsState()
        {
            // The ticket count drives both buttons. With 3 tickets and no free draw, the single
            // button shows 3/1 and the five button falls back to its diamond price; with 5 or more
            // tickets, both buttons show the count. A null lookup counts as no tickets.
            var ticket = BagManager.Instance.GetItemDataByTid(m_TicketId);

            // A free draw hides both single price panels and shows the free label, even when
            // tickets are held. The click handler later reads these active states to choose the
            // roll type.
            if(UIRollStarStoneManager.Instance.CheckIsHasFreeTimes())
            {
                m_FreeTextObj.SetActive(true);
                m_OneTimeDiamondBtnTextObj.SetActive(false);
                m_OneTimeDiamondPricePanel.SetActive(false);

                m_OneTimeDbPricePanel.SetActive(false);
            }
            else
            {
                if (ticket != null && ticket.num > 0)
                {
                    m_OneTimeDiamondPricePanel.SetActive(false);
                    m_OneTimeDbPricePanel.SetActive(true);
                    m_OneTimeDbPrice.text = ticket.num + "/1";
                }
                else
                {
                    m_OneTimeDiamondPricePanel.SetActive(true);
                    m_OneTimeDbPricePanel.SetActive(false);
                }

                m_OneTimeDiamondBtnTextObj.SetActive(true);
                m_FreeTextObj.SetActive(false);
            }

            if (ticket != null && ticket.num >= 5)
            {
                m_FiveTimesDiamondPricePanel.SetActive(false);
                m_FiveTimesDbPricePanel.SetActive(true);
                m_FiveTimesDbPrice.text = ticket.num + "/5";
            }
            else
            {
                m_FiveTimesDiamondPricePanel.SetActive(true);
                m_FiveTimesDbPricePanel.SetActive(false);
            }
            
        }

        private void UpdateGoldDrawOutTimes(int totalTimes)
        {
            // For totalTimes 7, 7 % 5 = 2 and the count passed is 5 - 1 - 2 = 2. For totalTimes 9
            // the modulo is 4, so the next draw makes the total a multiple of 5, and the other
            // text is shown with no count. The count ranges from 4 at modulo 0 down to 1 at modulo
            // 3.
            int modValue = totalTimes % m_DrawFiveStarStone;
            if (modValue == 4)
            {
                m_GoldRemainTimeText.text = TextCsv.Load("starstone_rollbox_tips06");
            }
            else
            {
                m_GoldRemainTimeText.text = TextCsv.Load("starstone_rollbox_tips05", 
                    m_DrawFiveStarStone - 1 - modValue);
            }
        }

        private void UpdateDiamondDrawOutTimes(int totalTimes)
        {
            // Same cycle rule as the gold counter, using the diamond label and texts.
            int modValue = totalTimes % m_DrawFiveStarStone;
            if (modValue == 4)
            {
                m_DiamondRemainTimeText.text = TextCsv.Load("starstone_rollbox_tips08");
            }
            else
            {
                m_DiamondRemainTimeText.text = TextCsv.Load("starstone_rollbox_tips07",
                    m_DrawFiveStarStone - 1 - modValue);
            }
        }

        private void UpdateCurrencyNum(SimpleEvent se)
        {
            // Scores above 999999 are shortened. 1234567 becomes 1234 after the division by 1000,
            // and its last digit 4 is not zero, so 123.4 is shown. 2000000 becomes 2000, and
            // integer division gives 200. Either way the shown number is the score in units of ten
            // thousand, truncated to one decimal, followed by the unit text. The event argument is
            // not read, so InitViewInfo can pass null.
            var nu = UserManager.Instance.UserInfo.star_stone_score;
            if (nu > 999999)
            {
                nu /= 1000;
                float showNu = nu % 10 != 0 ? (float)nu * 1 / 10 : nu / 10;
                m_StarStoneNum.text = showNu + TextCsv.Load("UI_currency_unit");
            }
            else
            {
                m_StarStoneNum.text = nu.ToString();
            }
        }

        private void ReceiveHideResultViewEvent(SimpleEvent se)
        {
            // Ends the animation state even if the coroutine has not yet seen the idle clip. It
            // also restores the view and the shared panels that were hidden at the start of the
            // draw.
            m_IsRollEffectPlaying = false;

            m_MainCanvasGroup.alpha = 1;
            DOAUIPanelManager.Instance.ShowConst(ModuleVoAssemble.MainResource);
            DOAUIPanelManager.Instance.ShowConst(ModuleVoAssemble.Comeback);

            ShowRedDot();
            UpdateBtnsState();
        }

        public override void ShowRedDot()
        {
            // The red dot on the single diamond button follows the free draw check, so it is
            // refreshed after each draw starts and after the result view closes.
            if (UIRollStarStoneManager.Instance.CheckIsHasFreeTimes())
            {
                RedDotCreater.Instance.ShowRedDot(m_OneTimeDiamondBtn.gameObject,
                    RedPosition.Top_Right, RedDotType.NormalRed);
            }
            else
            {
                RedDotCreater.Instance.HideRedDot(m_OneTimeDiamondBtn.gameObject, RedDotType.NormalRed);
            }
        }

        private void ReceiveStartRollEvent(SimpleEvent se)
        {
            // A new draw started from the result view. The reply arrives as the first event datum
            // and goes through the same reporting and animation start as a button draw. The
            // counters and buttons are updated at once instead of at the animation point, and
            // DisplayAwardAgain takes the place of ShowRollItems.
            var response = (RetDiamondBox)se.data[0];
            SaveOpenBox(response);
            m_OneTimes = response.one_times;
            m_TenTimes = response.ten_times;

            UpdateBtnsState();

            SoundPlay.Instance.PlayEffectByID(96);
            m_IsRollEffectPlaying = true;
            ShowRedDot();

            m_RollAnimator.SetTrigger(m_EffectRollTrigger);
            m_RollAnimator.Play(0);
            m_RollAnimator.speed = 1f;
            m_AnimClickPanel.SetActive(true);

            if (UIRollStarStoneManager.Instance.GetCurrentRollType() == 1)
            {
                UpdateGoldDrawOutTimes(response.open_times);
            }
            else
            {
                UpdateDiamondDrawOutTimes(response.open_times);
                UIRollStarStoneManager.Instance.UsedDiamondFreeTimes = response.today_free_open_times;
            }
            
            StartCoroutineManager.Start(DisplayAwardAgain(response));
        }

        // 抽将(单抽)
        private void OnOneTimeGoldBtnClicked()
        {
            // Ignored while a request is pending. The flag set here is cleared by reply retcodes 1
            // and 2 or by the next Open.
            if (UIRollStarStoneManager.Instance.IsRollingStarStone)
            {
                return;
            }
            UIRollStarStoneManager.Instance.IsRollingStarStone = true;
            UIRollStarStoneManager.Instance.CurrentRollType
                = UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_GoldOne;
            // Gold buttons send request type 1 and diamond buttons send type 2, each with times 1
            // or 5.
            RequestDiamondBox(1, 1);
        }

        // 抽将(5连抽)
        private void OnFiveTimesGoldBtnClicked()
        {
            if (UIRollStarStoneManager.Instance.IsRollingStarStone)
            {
                return;
            }
            UIRollStarStoneManager.Instance.IsRollingStarStone = true;
            UIRollStarStoneManager.Instance.CurrentRollType
                = UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_GoldFive;
            RequestDiamondBox(5, 1);
        }
        // 抽将(单抽)
        private void OnOneTimeDiamondBtnClicked()
        {
            if (UIRollStarStoneManager.Instance.IsRollingStarStone)
            {
                return;
            }
            UIRollStarStoneManager.Instance.IsRollingStarStone = true;

            // The roll type is read back from the labels UpdateBtnsState left active: the free
            // label means a free draw, an active ticket price panel means a ticket draw, and
            // otherwise it is a diamond draw. The request sent is the same in all three cases.
            if (m_FreeTextObj.activeSelf)
            {
                UIRollStarStoneManager.Instance.CurrentRollType
                    = UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_FreeOne;
            }
            else
            {
                UIRollStarStoneManager.Instance.CurrentRollType 
                    = m_OneTimeDbPricePanel.activeSelf ? 
                    UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketOne :
                    UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_DiamondOne;
            }

            RequestDiamondBox(1, 2);
        }

        // 抽将(5连抽)
        private void OnFiveTimesDiamondBtnClicked()
        {
            if (UIRollStarStoneManager.Instance.IsRollingStarStone)
            {
                return;
            }
            UIRollStarStoneManager.Instance.IsRollingStarStone = true;
            // A ticket five-draw is chosen only when UpdateBtnsState showed the ticket panel, that
            // is, when at least five tickets were held at the last refresh.
            UIRollStarStoneManager.Instance.CurrentRollType 
                = m_FiveTimesDbPricePanel.activeSelf ?
                UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketFive :
                UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_DiamondFive;
            RequestDiamondBox(5, 2);
        }

        // 打开预览界面
        private void OnPreviewBtnClicked()
        {
            // Blocked while IsRollingStarStone is set; the animation flag is not checked here.
            if (UIRollStarStoneManager.Instance.IsRollingStarStone)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RollStarStonePreView);
        }

        // 前往碎片兑换
        private void OnExchangeBtnClicked()
        {
            if (UIRollStarStoneManager.Instance.IsRollingStarStone)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.StarStoneExchange);
        }

        private void OnAnimClickPanelClicked(GameObject obj)
        {
            // Only raises the speed. The coroutines wait on clip names and normalized time, apart
            // from their fixed one second wait, so they keep pace with the faster animation.
            m_RollAnimator.speed = m_PlayAnimSpeed;
        }

        private void RequestDiamondBox(int times, int type)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var req = new ReqDiamondBox() { times = times, type = type };
            // The reply is handled by ResponseDiamondBox; the click sound plays before any reply
            // arrives.
            DOAService.Instance.CallRemote(Command.REQ_DIAMOND_BOX, req, Command.RET_DIAMOND_BOX, ResponseDiamondBox);
        }

        private void ResponseDiamondBox(byte[] msg)
        {
            var response = ProtobufHelper.DeSerialize<RetDiamondBox>(msg);
            // Retcode 0 starts the animation before reporting and launching the coroutine, so the
            // coroutine's clip checks follow the new draw. Retcodes 1 and 2 show an alert and
            // release the busy flag.
            switch (response.retcode)
            {
                case 0:
                    ShowRollItemEffect();
                    m_OneTimes = response.one_times;
                    m_TenTimes = response.ten_times;
                    SaveOpenBox(response);
                    StartCoroutineManager.Start(ShowRollItems(response));
                    break;
                case 1:
                    // Roll type 1 gets the gold shortage text, and any other type gets the second
                    // text.
                    if (UIRollStarStoneManager.Instance.GetCurrentRollType() == 1)
                    {
                        AlertPup.Instance().AlertOfTextID("Tips_gold_lack_1");
                    }
                    else
                    {
                        AlertPup.Instance().AlertOfTextID("Tips_clone_19");
                    }
                    UIRollStarStoneManager.Instance.IsRollingStarStone = false;
                    break;
                case 2:
                    AlertPup.Instance().AlertOfTextID("UI_niudan_gold_tips1");
                    UIRollStarStoneManager.Instance.IsRollingStarStone = false;
                    break;
            }
        }

        /// <summary>
        /// Shared start of a button draw; ReceiveStartRollEvent repeats these steps inline.
        /// </summary>
        private void ShowRollItemEffect()
        {
            SoundPlay.Instance.PlayEffectByID(96);
            m_IsRollEffectPlaying = true;

            ShowRedDot();

            m_RollAnimator.SetTrigger(m_EffectRollTrigger);
            m_RollAnimator.Play(0);
            m_RollAnimator.speed = 1f;
            m_AnimClickPanel.SetActive(true);
        }

        // 协程：显示抽将的结果
        private IEnumerator ShowRollItems(RetDiamondBox response)
        {
            m_MainCanvasGroup.alpha = 0;
            DOAUIPanelManager.Instance.HideConst(ModuleVoAssemble.MainResource);
            DOAUIPanelManager.Instance.HideConst(ModuleVoAssemble.Comeback);

            // If the draw clip is not current when polling starts, the loop below ends at once and
            // the results open without the second sound.
            yield return Yielders.WaitForSeconds(1f);

            bool soundPlayed = false;
            // Polls once per frame while the draw clip plays, leaving at m_PlayEffectTime or as
            // soon as another clip becomes current.
            while (m_RollAnimator.GetCurrentAnimatorClipInfo(0)[0].clip.name
                == m_EffectRollEffectName)
            {
                if (!soundPlayed)
                {
                    var ainfo = m_RollAnimator.GetCurrentAnimatorStateInfo(0);
                    if (ainfo.normalizedTime >= m_BoomSoundTime)
                    {
                        SoundPlay.Instance.PlayEffectByID(97);
                        soundPlayed = true;
                    }
                }
                if (m_RollAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime
                    >= m_PlayEffectTime)    // 行星开始抖动之时
                {
                    break;
                }

                yield return null;
            }

            // Counters and buttons change only at this point, in step with the opening of the
            // result panel.
            if (UIRollStarStoneManager.Instance.GetCurrentRollType() == 1)
            {
                UpdateGoldDrawOutTimes(response.open_times);
            }
            else
            {
                UIRollStarStoneManager.Instance.UsedDiamondFreeTimes = response.today_free_open_times;
                UpdateDiamondDrawOutTimes(response.open_times);
            }

            UpdateBtnsState();
            DisplayAward(response);

            // Two more waits follow: first for the draw clip to finish, then for the idle clip to
            // become current. Only then is the end event dispatched, the animation flag cleared
            // and the click panel hidden.
            while (m_RollAnimator.GetCurrentAnimatorClipInfo(0)[0].clip.name
                == m_EffectRollEffectName)   
            {
                yield return null;
            }

            while (m_RollAnimator.GetCurrentAnimatorClipInfo(0)[0].clip.name
                != m_EffectIdleEffectName)
            {
                yield return null;
            }

            EventBus.Instance.Dispatch(UIRollStarStoneManager.UPDATE_ROLL_STARSTONE_EFFECT_END);
            m_IsRollEffectPlaying = false;
            m_AnimClickPanel.SetActive(false);
        }

        private void DisplayAward(RetDiamondBox items)
        {
            var data = new RollStarStoneResultInfoData();
            data.ItemInfo = items;
            // A reply with zero or one award entry counts as a single draw for the result panel.
            data.IsOneTime = items.award.Count <= 1;
            data.DisplayItemInterval = 0.1f;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.StarStoneGetItem, data);
        }

        private IEnumerator DisplayAwardAgain(RetDiamondBox items)
        {
            m_MainCanvasGroup.alpha = 0;
            DOAUIPanelManager.Instance.HideConst(ModuleVoAssemble.MainResource);
            DOAUIPanelManager.Instance.HideConst(ModuleVoAssemble.Comeback);

            yield return Yielders.WaitForSeconds(1f);

            bool soundPlayed = false;
            while (m_RollAnimator.GetCurrentAnimatorClipInfo(0)[0].clip.name
                == m_EffectRollEffectName)
            {
                if (!soundPlayed)
                {
                    var ainfo = m_RollAnimator.GetCurrentAnimatorStateInfo(0);
                    if (ainfo.normalizedTime >= m_BoomSoundTime)
                    {
                        SoundPlay.Instance.PlayEffectByID(97);
                        soundPlayed = true;
                    }
                }
                if (m_RollAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime
                    >= m_PlayEffectTime)    // 行星开始抖动之时
                {
                    break;
                }
                yield return null;
            }

            var data = new RollStarStoneResultInfoData();
            data.ItemInfo = items;
            data.IsOneTime = items.award.Count <= 1;
            // Same flow as ShowRollItems, but the result panel opens with an item interval of 0.05
            // instead of 0.1. The counters are not touched here because ReceiveStartRollEvent
            // already updated them.
            data.DisplayItemInterval = 0.05f;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.StarStoneGetItem, data);

            while (m_RollAnimator.GetCurrentAnimatorClipInfo(0)[0].clip.name
                == m_EffectRollEffectName)
            {
                yield return null;
            }

            while (m_RollAnimator.GetCurrentAnimatorClipInfo(0)[0].clip.name
                != m_EffectIdleEffectName)
            {
                yield return null;
            }

            EventBus.Instance.Dispatch(UIRollStarStoneManager.UPDATE_ROLL_STARSTONE_EFFECT_END);
            m_IsRollEffectPlaying = false;
            m_AnimClickPanel.SetActive(false);
        }

        private void UpdateRemainderTimes()
        {
        }

        private void RequestDiamondBoxInfo()
        {
            // Asks for the current gold and diamond open counts and today's free diamond draws.
            var req = new ReqDiamondBoxInfo() { };
            DOAService.Instance.CallRemote(Command.REQ_DIAMOND_BOX_INFO, req, Command.RET_DIAMOND_BOX_INFO, ResponseDiamondBoxInfo);
        }

        private void ResponseDiamondBoxInfo(byte[] msg)
        {
            var response = ProtobufHelper.DeSerialize<RetDiamondBoxInfo>(msg);
            // Stores the used free draw count in the manager, then refreshes both counters and the
            // buttons from the reply.
            UIRollStarStoneManager.Instance.UsedDiamondFreeTimes = response.ss_d_today_free_open_times;
            UpdateGoldDrawOutTimes(response.ss_g_open_times);
            UpdateDiamondDrawOutTimes(response.ss_d_open_times);

            UpdateBtnsState();
            UpdateRemainderTimes();
        }

        public void SaveOpenBox(RetDiamondBox items)
        {
            int type;
            int times;
            // type and times come from the manager's current roll and decide whether a diamond
            // spend is reported below. For type 2, any times other than 1 is treated as the
            // five-draw.
            UIRollStarStoneManager.Instance.GetRollTypeAndTimes(out type, out times);
            // Diamond spending is reported only for diamond draws. A free single draw has no cost.
            // Ticket draws are told apart by the roll type and are not reported.
            if (type == 2)
            {
                if (times == 1)
                {
                    if (UIRollStarStoneManager.Instance.CurrentRollType !=
                        UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_FreeOne &&
                        UIRollStarStoneManager.Instance.CurrentRollType !=
                        UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketOne)
                    {
                        PhpCountManager.Instance.DiamondCost(52,
                            StaticData.GetData<CommonObj>(1).star_open_box_price01);
                    }
                }
                else if (UIRollStarStoneManager.Instance.CurrentRollType !=
                    UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketFive)
                {
                    PhpCountManager.Instance.DiamondCost(52,
                            StaticData.GetData<CommonObj>(1).star_ten_open_box01);
                }
            }
            // Each of the seven roll types maps to its own code from 1 to 7 for the draw report.
            // Any other roll type leaves t at 0, and nothing is reported.
            int t = 0;
            switch (UIRollStarStoneManager.Instance.CurrentRollType)
            {
                case UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_GoldOne:
                    t = 1;
                    break;
                case UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_GoldFive:
                    t = 2;
                    break;
                case UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_FreeOne:
                    t = 3;
                    break;
                case UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_DiamondOne:
                    t = 4;
                    break;
                case UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_DiamondFive:
                    t = 5;
                    break;
                case UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketOne:
                    t = 6;
                    break;
                case UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketFive:
                    t = 7;
                    break;
            }

            if (t > 0)
            {
                // Flattens the item ids of every award entry in order; two entries with one and
                // two item awards give three ids.
                List<int> ids = new List<int>();
                for (int i = 0; i < items.award.Count; ++i)
                {
                    for (int itemAwardIndex = 0; itemAwardIndex < items.award[i].item_awards.Count; ++itemAwardIndex)
                    {
                        ids.Add(items.award[i].item_awards[itemAwardIndex].item_id);
                    }
                }

                PhpCountManager.Instance.StonePray(t, ids);
            }
        }
    }
}
