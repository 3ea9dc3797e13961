/*
 * Drives the summon screen: the single and ten-roll buttons, their free, ticket or diamond cost
 * display, the roll animation and the result panel. A click picks CurrentRollType from whichever
 * cost panel UpdateBtnStatus left visible and sends ReqDiamondBox. On success, ResponseDiamondBox
 * starts the effect, reports the roll through SaveOpenBox and runs ShowRollItems, which waits on
 * the animator before opening the RollGetItem panel. Rolls started from that panel arrive as an
 * event carrying RetDiamondBox and go through DisplayAwardAgain instead. m_IsRollEffectPlaying and
 * m_IsBtnClicked block input and leaving while a roll is pending or animating; the event
 * subscriptions made on Open are removed on Back or Close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using utils;
using AssemblyCSharp;
using Assets.Scripts.utils;
using Assets.Scripts.game.common.ui;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using DG.Tweening;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.modules;
using game.modules.Shop;
using game.modules.vip;
using game.modules.phpcount;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;

namespace game.modules.rollitems
{
	public class UIRollItemView : ViewBase
	{
        #region Child Controls

        //单抽按钮
        [UIChild("Supply_1c")]
        private GameObject m_OneSupplyBtn;
        //十连按钮
        [UIChild("Supply_10c")]
        private GameObject m_TenSupplyBtn;
        //更多详情按钮
        [UIChild("Button_jlyl")]
        private Button m_RollItemsPreview;
        //脸谱兑换
        [UIChild("Button_xpdh")]
        private Button m_ScrapExchange;
        //单抽免费显示
        [UIChild("Text_bcmf")]
        private GameObject m_FreeTimeTextObj;
        //钻石单抽显示
        [UIChild("Text_diamond_num_1")]
        private GameObject m_OneTimeTextObj;
        // 单抽钻石
        [UIChild("Panel_diamond_1")]
        private GameObject m_OneTimeDiamondPanel;
        // 单抽道具
        [UIChild("Panel_jz_1")]
        private GameObject m_OneTimeJZPanel;
        // 免费
        [UIChild("Panel_bcmf")]
        private GameObject m_FreePanel;
        //单抽道具数量
        [UIChild("Text_num_jz_1")]
        private Text m_OneTimeJZNumText;

        //十抽钻石
        [UIChild("Panel_diamond_2")]
        private GameObject m_TenTimeDiamondPanel;
        //十抽道具
        [UIChild("Panel_jz_2")]
        private GameObject m_TenTimeJZPanel;
        //十抽道具数量
        [UIChild("Text_num_jz_2")]
        private Text m_TenTimeJZNumText;

        //十抽按钮上价格文字显示
        [UIChild("Text_diamond_num_2")]
        private Text m_TenTimeDiamondNumText;

        //光效
        [UIChild("eff_Equipment_frame")]
        private GameObject m_ViewEffect;
        /// <summary>
        /// Animator whose layer 0 state is polled by normalizedTime to pace the roll; the Open,
        /// Close and Idle triggers are set on it.
        /// </summary>
        [UIChild("eff_UIEquipmentDevelopmentPrefabNew")]
        private Animator m_EffectAnimator;

        #endregion 

        #region Public members
        /// <summary>
        /// Normalized time of the roll state at which results open. The default of 1 is the end of
        /// the state's first pass, so the results open together with the final wait; 0.5 would open
        /// them halfway through.
        /// </summary>
        public float m_RollEffectMiddleTime = 1;
        #endregion

        #region Private members
        //抽到的物品场景
        private GameObject m_RollItemScene;

        //是否播放抽奖过程中
        private bool m_IsRollEffectPlaying;
        // 当前钻石召唤几次取得保底物品
        private int m_OneTimes;
        // 当前布衣召唤道具几次取得保底物品
        private int m_TenTimes;

        // 便捷召唤次数
        private int m_OneRemainderTimes;
        /// <summary>
        /// Passed to the result panel as RemainderTimes: the single value when at most one award
        /// came back, and the ten value otherwise.
        /// </summary>
        private int m_TenRemainderTimes;

        /// <summary>
        /// Cached GameObject of m_EffectAnimator, hidden from Awake until InitViewInfo shows it.
        /// </summary>
        private GameObject m_EffectAnimatorObj;

        /// <summary>
        /// Set on a roll click and cleared on Open and after every ResponseDiamondBox, whatever its
        /// retcode, so only one roll request is in flight at a time.
        /// </summary>
        private bool m_IsBtnClicked = false;

        // 可使用优惠券
        private readonly int m_TicketId = 4190003;
        #endregion



        #region Instantiate

        /// <summary>
        /// Binds children and click handlers, then hides both ticket panels and the animator until
        /// the button state and the open animation are set up later.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_OneSupplyBtn).onClick = OnOneSupplyBtnClicked;

            UIEventListener.Get(m_TenSupplyBtn).onClick = OnTenSupplyBtnClicked;

            UIEventListener.Get(m_RollItemsPreview.gameObject).onClick = OnMoreInfomationBtnClicked;

            UIEventListener.Get(m_ScrapExchange.gameObject).onClick = OnScrapExchangeBtnClicked;

            m_OneTimeJZPanel.SetActive(false);
            m_TenTimeJZPanel.SetActive(false);

            // Row 1 of CommonObj holds the single and ten-roll diamond prices. SaveOpenBox reads
            // the same row, so the shown and reported costs match.
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);
            m_OneTimeTextObj.GetComponent<Text>().text = commonObj.open_box_price.ToString();
            m_TenTimeDiamondNumText.text = commonObj.ten_open_box.ToString();
            m_EffectAnimatorObj = m_EffectAnimator.gameObject;
            m_EffectAnimatorObj.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            // Cleared so the buttons accept a click on each opening, even if no reply cleared it
            // earlier.
            m_IsBtnClicked = false;
            base.Open(model);
            StartCoroutineManager.Start(InitViewInfo(model));
            m_ViewEffect.SetActive(false);
        }

        public override void Back()
        {
            // Leaving is refused while the roll effect plays, so the result handlers stay
            // subscribed until the coroutine finishes.
            if (m_IsRollEffectPlaying)
                return;

            // Pairs with the Add calls in InitViewInfo: each Open adds these handlers again, so
            // each exit removes them.
            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE",UpdateCurrencyNum);
            EventBus.Instance.Remove(UIRollEvent.CLOSE_ROLL_RESULT_VIEW, ReceiveHideResultViewEvent);
            EventBus.Instance.Remove(UIRollEvent.START_ROLL_FROM_RESULT_VIEW, ReceiveStartRollEvent);
            base.Back();
        }

        public override void Close()
        {
            if (m_IsRollEffectPlaying)
                return;

            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE",UpdateCurrencyNum);
            EventBus.Instance.Remove(UIRollEvent.CLOSE_ROLL_RESULT_VIEW, ReceiveHideResultViewEvent);
            EventBus.Instance.Remove(UIRollEvent.START_ROLL_FROM_RESULT_VIEW, ReceiveStartRollEvent);
            base.Close();
        }

        /// <summary>
        /// Puts the main camera at a fixed position, tilt and field of view; does nothing when no
        /// camera is tagged main.
        /// </summary>
        private void SetMainCamera()
        {
            if (Camera.main != null)
            {
                Camera.main.transform.position = new Vector3(-0.06f, 1.09f, 93.88f);
                Camera.main.transform.eulerAngles = new Vector3(5, 0, 0);
                CameraTool.SetCameraFieldOfView(Camera.main, 28f);
            }
        }

        /// <summary>
        /// All steps run before the first yield, so the coroutine finishes in the frame it starts.
        /// Button state is set not here but in ResponseDiamondBoxInfo, once the info reply arrives.
        /// </summary>
        private IEnumerator InitViewInfo(PanelModelBase model)
        {
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", UpdateCurrencyNum);
            EventBus.Instance.Add(UIRollEvent.CLOSE_ROLL_RESULT_VIEW, ReceiveHideResultViewEvent);
            EventBus.Instance.Add(UIRollEvent.START_ROLL_FROM_RESULT_VIEW, ReceiveStartRollEvent);
            this.UpdateCurrencyNum(null);
            this.RequestDiamondBoxInfo();
           

            // 显示资源信息和时间信息
            DOAUIPanelManager.Instance.ShowConst(ModuleVoAssemble.MainResource);
            DOAUIPanelManager.Instance.ShowConst(ModuleVoAssemble.Comeback);

            m_EffectAnimatorObj.SetActive(true);
            // The animator object is activated before its Open trigger, so the trigger reaches an
            // active Animator.
            m_EffectAnimator.SetTrigger("Open");


            yield break;
        }

        public override void ShowRedDot()
        {
            // The red dot on the single button shows whether a free roll is left.
            if (UIRollItemManager.Instance.CheckIsHasFreeTimes())
            {
                RedDotCreater.Instance.ShowRedDot(m_OneSupplyBtn.gameObject, RedPosition.Top_Right, new Vector2(0.15f, 0.00f), RedDotType.NormalRed);
            }
            else
            {
                RedDotCreater.Instance.HideRedDot(m_OneSupplyBtn.gameObject, RedDotType.NormalRed);
            }
        }

       


    //更新按钮状态
    private void UpdateBtnStatus()
       {
        // Chooses the cost shown on each button. A single roll is free if UIRollItemManager
        // reports free times, else it uses the ticket panel when the bag holds at least one
        // m_TicketId item, else diamonds. A ten-roll uses tickets only when at least ten are held.
        // With 7 tickets the single button shows "7/1" and the ten button shows diamonds; with 12
        // the ten button shows "12/10". The click handlers read these panels' activeSelf, so this
        // must run before a roll type is chosen.
        ItemData itemData =  BagManager.Instance.GetItemDataByTid(m_TicketId);

            if (UIRollItemManager.Instance.CheckIsHasFreeTimes())
            {
                m_FreePanel.SetActive(true);
                m_OneTimeDiamondPanel.SetActive(false);
                m_FreeTimeTextObj.SetActive(true);
                m_OneTimeTextObj.SetActive(false);
            }
            else
            {
                if (itemData != null && itemData.num > 0)// 有道具显示优惠券面板，没有显示钻石面板
                {
                    m_OneTimeDiamondPanel.SetActive(false);
                    m_OneTimeJZPanel.SetActive(true);
                    m_OneTimeJZNumText.text = itemData.num + "/" + 1;
                }
                else 
                {
                    m_OneTimeJZPanel.SetActive(false);
                    m_OneTimeDiamondPanel.SetActive(true);
                    m_OneTimeTextObj.SetActive(true);
                }
             m_FreePanel.SetActive(false);
              m_FreeTimeTextObj.SetActive(false);
             }
            // Checked apart from the free state, so a free single roll can sit beside a ticket
            // ten-roll.
            if (itemData != null && itemData.num > 9)
            {
                m_TenTimeDiamondPanel.SetActive(false);
                m_TenTimeJZPanel.SetActive(true);
                m_TenTimeJZNumText.text = itemData.num + "/" + 10;
            }
            else 
            {
                m_TenTimeDiamondPanel.SetActive(true);
                m_TenTimeJZPanel.SetActive(false);
            }
   }

    /// <summary>
    /// 更新剩余前X次必出稀有续签
    /// </summary>
    private void UpdateRemainderTimes()
    {
    }

    private void UpdateCurrencyNum( SimpleEvent se)
    {
    }




    /// <summary>
    /// 关闭所有现实抽奖结果界面
    /// </summary>
    /// <param name="se"></param>
    private void ReceiveHideResultViewEvent(SimpleEvent se)
    {
        // Runs when the result panel closes: clears the effect flag, brings back the resource and
        // comeback panels hidden at roll time, and refreshes the red dot and buttons.
        m_IsRollEffectPlaying = false;
        DOAUIPanelManager.Instance.ShowConst(ModuleVoAssemble.MainResource);
        DOAUIPanelManager.Instance.ShowConst(ModuleVoAssemble.Comeback);

        ShowRedDot();
        UpdateBtnStatus();
    }

    /// <summary>
    /// Handles a roll repeated from the result panel, where se.data[0] must hold the RetDiamondBox
    /// reply. It repeats inline the success path of ResponseDiamondBox and ShowRollItemEffect.
    /// SaveOpenBox reports with whatever CurrentRollType UIRollItemManager holds at that moment.
    /// </summary>
    private void ReceiveStartRollEvent(SimpleEvent se)
    {
        this.SaveOpenBox();
        RetDiamondBox response = (RetDiamondBox)se.data[0];
        m_OneTimes = response.one_times;
        m_TenTimes = response.ten_times;
        UpdateBtnStatus();
        UpdateRemainderTimes();

        // 添加音效信息
        SoundPlay.Instance.PlayEffectByID(109);

        m_IsRollEffectPlaying = true;
        ShowRedDot();

        m_EffectAnimator.SetTrigger("Close");
        m_EffectAnimator.Play(0);
        // Free times are applied at once here, whereas ShowRollItems applies them only after the
        // mid-animation wait.
        UIRollItemManager.Instance.SetUsedFreeTimes(response.today_free_open_times);
        // 显示结果
        StartCoroutineManager.Start(DisplayAwardAgain(response));
    }

    private void OnOneSupplyBtnClicked(GameObject obj)
        {
            // Both the pending-request guard and the effect flag must be clear before a roll is
            // sent.
            if (m_IsBtnClicked)
                return;
            if (m_IsRollEffectPlaying)
            {
                return;
            }

            m_IsBtnClicked = true;

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // The free text object is active only in UpdateBtnStatus's free branch, so free wins
            // over ticket, and ticket wins over diamonds.
            if (m_FreeTimeTextObj.activeSelf)
            {
                UIRollItemManager.Instance.CurrentRollType = UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_FreeOne;
            }
            else if (m_OneTimeJZPanel.activeSelf)
            {
                UIRollItemManager.Instance.CurrentRollType = UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_TicketOne;
            }
            else
            {
                UIRollItemManager.Instance.CurrentRollType = UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_DiamondOne;
            }
            RequestDiamondBox(1);
        }

        private void OnTenSupplyBtnClicked(GameObject obj)
        {
            if (m_IsBtnClicked)
                return;

            if (m_IsRollEffectPlaying)
            {
                return;
            }

            m_IsBtnClicked = true;

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // The ten-roll ticket panel is active only when ten or more tickets are held;
            // otherwise diamonds are used.
            if (m_TenTimeJZPanel.activeSelf)
            {
                UIRollItemManager.Instance.CurrentRollType = UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_TicketTen;
            }
            else
            {
                UIRollItemManager.Instance.CurrentRollType = UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_DiamondTen;
            }
            RequestDiamondBox(10);
        }

        private void OnMoreInfomationBtnClicked(GameObject obj)
        {
            // The preview and exchange buttons are ignored during the roll effect.
            if (m_IsRollEffectPlaying)
                return;

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SupplyItems);
        }

        private void OnScrapExchangeBtnClicked(GameObject obj)
        {
            if (m_IsRollEffectPlaying)
                return;

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            ShopTool.OpenShop(ShopType.ShopType_Chip);
        }
        #endregion

        #region Roll Item

        /// <summary>
        /// Sends a roll request of type 0 for 1 or 10 draws; ResponseDiamondBox handles the reply.
        /// </summary>
        private void RequestDiamondBox(int times)
        {

            ReqDiamondBox body = new ReqDiamondBox();
            body.type = 0;
            body.times = times;
            DOAService.Instance.CallRemote<ReqDiamondBox>(Command.REQ_DIAMOND_BOX, body, Command.RET_DIAMOND_BOX, ResponseDiamondBox);
        }

        /// <summary>
        /// Hides the resource and comeback panels and waits for the end of the frame. It then polls
        /// the animator until m_RollEffectMiddleTime, applies free times, refreshes the buttons and
        /// opens the results. Finally it waits until normalizedTime reaches 1, clears the effect
        /// flag and returns the animator to Idle.
        /// </summary>
        private IEnumerator ShowRollItems(RetDiamondBox response)
        {
            DOAUIPanelManager.Instance.HideConst(ModuleVoAssemble.MainResource);
            DOAUIPanelManager.Instance.HideConst(ModuleVoAssemble.Comeback);

            yield return Yielders.EndOfFrame;

            // Without an animator, both waits are skipped.
            if (m_EffectAnimator != null)
            {
                while (m_EffectAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < m_RollEffectMiddleTime)
                {
                    yield return null;
                }
            }
            UIRollItemManager.Instance.SetUsedFreeTimes(response.today_free_open_times);
            UpdateBtnStatus();
            DisplayAward(response);

            if (m_EffectAnimator != null)
            {
                while (m_EffectAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
                {
                    yield return null;
                }
            }
            m_IsRollEffectPlaying = false;
            m_EffectAnimator.SetTrigger("Idle");
        }

        /// <summary>
        /// The flag is set before the animator is triggered, so Back, Close and the buttons refuse
        /// input from this point.
        /// </summary>
        private void ShowRollItemEffect()
        {
            // 添加音效信息
            SoundPlay.Instance.PlayEffectByID(109);

            m_IsRollEffectPlaying = true;
            ShowRedDot();

                m_EffectAnimator.SetTrigger("Close");
            m_EffectAnimator.Play(0);
        }

        private void ResponseDiamondBox(byte[] msg)
        {
            RetDiamondBox response = ProtobufHelper.DeSerialize<RetDiamondBox>(msg);
            switch (response.retcode)
            {
                case 0:
                    {
                        // Started before the coroutine, so the effect flag is already set when
                        // ShowRollItems begins polling.
                        ShowRollItemEffect();

                        m_OneTimes = response.one_times;
                        m_TenTimes = response.ten_times;
                        this.SaveOpenBox();
                        UpdateRemainderTimes();
                        StartCoroutineManager.Start(ShowRollItems(response));
                    }

                    break;
                // Codes 1 and 2 only show an alert; any other nonzero code shows nothing.
                case 1:
                    {
                        AlertPup.Instance().AlertOfTextID("Tips_clone_19");  //钻石不足
                    }
                    break;
                case 2:
                    {
                        AlertPup.Instance().AlertOfTextID("UI_niudan_gold_tips1");
                    }
                    break;
            }


            // Cleared for every retcode, so a failed roll leaves the buttons usable.
            m_IsBtnClicked = false;
        }

        private void RequestDiamondBoxInfo()
        {
            ReqDiamondBoxInfo body = new ReqDiamondBoxInfo();
            DOAService.Instance.CallRemote(Command.REQ_DIAMOND_BOX_INFO, body, Command.RET_DIAMOND_BOX_INFO, ResponseDiamondBoxInfo);
        }

        /// <summary>
        /// Reply to the info request sent on Open: stores the used free times and counters, then
        /// sets the button state.
        /// </summary>
        private void ResponseDiamondBoxInfo(byte[] msg)
        {
            RetDiamondBoxInfo response = ProtobufHelper.DeSerialize<RetDiamondBoxInfo>(msg);
            UIRollItemManager.Instance.SetUsedFreeTimes(response.today_free_open_times);

            m_OneTimes = response.one_open_times;
            m_TenTimes = response.ten_open_times;
            UpdateBtnStatus();
            UpdateRemainderTimes();
       
        }

        private void DisplayAward(RetDiamondBox items)
        {
            RollInfoData model = new RollInfoData();
            model.ItemInfo = items;
            // An award list of one item or none counts as a single roll, so ten awards select
            // m_TenRemainderTimes. Items appear at 0.1 second intervals.
            model.IsOneTime = items.award.Count <= 1;
            model.RemainderTimes = model.IsOneTime ? m_OneRemainderTimes : m_TenRemainderTimes;
            model.DisplayItemInterval = 0.1f;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RollGetItem, model);
        }

        /// <summary>
        /// Repeat-roll counterpart of ShowRollItems, with the same panel hiding and animator waits.
        /// Free times and buttons were already updated by ReceiveStartRollEvent, and items appear
        /// faster, at 0.05 second intervals.
        /// </summary>
        private IEnumerator DisplayAwardAgain(RetDiamondBox items)
        {
            DOAUIPanelManager.Instance.HideConst(ModuleVoAssemble.MainResource);
            DOAUIPanelManager.Instance.HideConst(ModuleVoAssemble.Comeback);
            yield return Yielders.EndOfFrame;
            if (m_EffectAnimator != null)
            {
                while (m_EffectAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < m_RollEffectMiddleTime)
                {
                    yield return null;
                }
            }
            RollInfoData model = new RollInfoData();
            model.ItemInfo = items;
            model.IsOneTime = items.award.Count <= 1;
            model.RemainderTimes = model.IsOneTime ? m_OneRemainderTimes : m_TenRemainderTimes;
            model.DisplayItemInterval = 0.05f;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RollGetItem, model);
            if (m_EffectAnimator != null)
            {
                while (m_EffectAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
                {
                    yield return null;
                }
            }
            m_IsRollEffectPlaying = false;
            m_EffectAnimator.SetTrigger("Idle");
        }

        /// <summary>
        /// Reports a roll to PhpCountManager by its CurrentRollType, skipping E_Roll_Null. Diamond
        /// rolls also report their cost from CommonObj row 1: open_box_price for one draw and
        /// ten_open_box for ten. Free and ticket rolls report no cost.
        /// </summary>
        public void SaveOpenBox() 
        {
            if (UIRollItemManager.Instance.CurrentRollType == UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_Null)
                return;

            PhpCountManager.Instance.OpenBox((int)UIRollItemManager.Instance.CurrentRollType);
            //钻石单抽
            if (UIRollItemManager.Instance.CurrentRollType == UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_DiamondOne)
            {
                CommonObj commonObj = StaticData.GetData<CommonObj>(1);
                PhpCountManager.Instance.DiamondCost((int)CostDiamondEnum.Roll_Equip, commonObj.open_box_price);
            }
            else if (UIRollItemManager.Instance.CurrentRollType == UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_DiamondTen)
            {
                CommonObj commonObj = StaticData.GetData<CommonObj>(1);
                PhpCountManager.Instance.DiamondCost((int)CostDiamondEnum.Roll_Equip, commonObj.ten_open_box);
            }
        }
        #endregion
    }
}
