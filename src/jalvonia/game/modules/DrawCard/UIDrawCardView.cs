/*
 * Drives the card-drawing lobby. Open records the server draw info and bag ticket counts,
 * positions the camera and loads the draw scene; the load callback plays scene animations before
 * ShowUI reveals the panel and calls InitView. InitView paints the gold, gem and limited soul
 * entries and registers per-second timers for the gold cooldown and the activity countdown. A
 * daily reset event re-requests data and repaints while the module is open. Close releases the
 * camera, soul timer, tip tween and scene.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common.manager;
using game.common.timer;
using game.common.ui.events;
using MsgPb;
using game.modules;
using game.modules.gamemain;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using AssemblyCSharp;
using DG.Tweening;
namespace jalvonia.game.modules.DrawCard
{
    public class UIDrawCardView : ViewBase
    {
        public const int SOUL_NUM = 5;

        [UIChildAttribute("Text_card1_time_num")]
        private Text _card1TimeNum;
        [UIChildAttribute("Panel_card1_gold_normal")]
        private GameObject _goldNormalGoldRoot;
        [UIChildAttribute("Text_card1_gold_num_normal")]
        private Text _card1CoinNumNormal;
        [UIChildAttribute("Panel_card1_jz_normal")]
        private GameObject _goldNormalTicketRoot;
        [UIChildAttribute("Text_card1_num_normal")]
        private Text _godlNormalTicketText;
        [UIChildAttribute("Text_card2_diamond_num")]
        private Text _card2DiamondTenNormal;
        [UIChildAttribute("Panel_card2_diamond")]
        private GameObject _gemNormalGemRoot;
        [UIChildAttribute("Panel_card2_jz")]
        private GameObject _gemNormalTicketRoot;
        [UIChildAttribute("Text_card2_num")]
        private Text _gemNormalTicketText;
        [UIChildAttribute("Half1Root_normal")]
        private GameObject _normalHalfRoot;
        [UIChildAttribute("Text_card2_num_gray_normal")]
        private Text _normalOldPrice;
        [UIChildAttribute("Text_new_price_normal")]
        private Text _normalNewPrice;
        [UIChildAttribute("Panel_card1_Root")]
        private GameObject Panel_card1_Root;
        [UIChildAttribute("Panel_card2_Root")]
        private GameObject Panel_card2_Root;
        [UIChildAttribute("Panel_card3_s_Root")]
        private GameObject Panel_card3_s_Root;

        [UIChildAttribute("Text_card3_soul_num")]
        private Text Text_card3_soul_num;
        [UIChildAttribute("Panel_card3_soul")]
        private GameObject Panel_card3_soul;
        [UIChildAttribute("Text_card3_normal")]
        private Text Text_card3_normal;

        [UIChildAttribute("DrawCardPanel")]
        private GameObject DrawCardPanel;

        [UIChildAttribute("Panel_card3_noraml_s")]
        private GameObject Panel_card3_noraml_s;

        [UIChildAttribute("btn_gold")]
        private GameObject btn_gold;
        [UIChildAttribute("btn_soul")]
        private GameObject btn_soul;
        [UIChildAttribute("btn_diamond")]
        private GameObject btn_diamond;

        [UIChildAttribute("Text_hint")]
        private Text Text_hint;
        /// <summary>
        /// Position in _hints of the tip ChangeText shows next; ChangeText advances it, while
        /// ShowHint and InitView reset it to 0.
        /// </summary>
        int index;
        /// <summary>
        /// Localization keys for the rotating tips, loaded through TextCsv; ShowHint reshuffles
        /// this same list in place once all five have been shown.
        /// </summary>
        List<string> _hints = new List<string>() { "UI_card_Tips1", "UI_card_Tips2", "UI_card_Tips3", "UI_card_Tips4", "UI_card_Tips5" };

        /// <summary>
        /// Bound to the same Text_hint child as the Text field, but as its Animator; the "change"
        /// trigger set on it and the "change" event heard on its GameObject drive the tip rotation.
        /// </summary>
        [UIChildAttribute("Text_hint")]
        private Animator Text_hint_anim;

        /// <summary>
        /// Handle of the pending ShowHint delay, removed before InitView restarts the rotation and
        /// on Close so an earlier chain is not left scheduled.
        /// </summary>
        int tweenid;

        void Awake()
        {
            // Children must be bound first because every listener below reads a bound field.
            this.InitAllChildren();

            // A daily reset event repaints the view through InitAll.
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", InitAll);

            // The tip text is swapped from the animator's "change" event rather than from the
            // delay timer.
            SuperFunction.Instance.AddEventListener(Text_hint_anim.gameObject, "change", ChangeText);

            // Row 1 of CommonObj supplies prices, free-pull limits and ticket item ids; Open and
            // InitView read it, so Awake must run before them.
            _commonData = StaticData.GetData<CommonObj>(1);
            // The gold button opens the drawing panel without setting type, the diamond button
            // with type 1 and the soul button with type 2; each passes the latest _retChKaInfo.
            UIEventListener.Get(btn_gold).onClick = OpenGlodRandom;
            UIEventListener.Get(btn_diamond).onClick = OpenTicketRandom;
            UIEventListener.Get(btn_soul).onClick = OpenSoulRandom;
            SuperFunction.Instance.AddEventListener(DrawCardPanel, "sound", PlaySound);
        }

        private void PlaySound(SuperEvent se)
        {
            SoundPlay.Instance.PlayEffectByID(160);
        }

        private void OpenSoulRandom(GameObject obj)
        {
            // The button sound plays even when the activity is closed and only the alert follows.
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // The drawing panel opens only while the limited activity is open; otherwise a
            // localized alert is shown and the method returns.
            if (OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_limitck))
            {
               DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.randomCard, new UIDrawCardModel { type = 2, retChKaInfo = _retChKaInfo });
            }
            else
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_33"));
                return;
            }
        }

        private void OpenTicketRandom(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.randomCard, new UIDrawCardModel { type = 1, retChKaInfo = _retChKaInfo });
        }

        private void OpenGlodRandom(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.randomCard, new UIDrawCardModel { retChKaInfo = _retChKaInfo });
        }

        public override void Open(PanelModelBase model)
        {
            if (Guide.isStart && Guide.Instance.nowIndex == 20102)
            {
                Guide.Instance.gameObject.SetActive(true);
            }
            base.Open(model);

            // _rcm stays null when the model is not a UIRandomCardModel, and Back checks for that.
            _rcm = model as UIRandomCardModel;

            SoundPlay.Instance.PlayMusicByID(172);
            RenderSettings.skybox = null;
            // The request passes no callback, so nothing in Open waits for the activity data.
            if (OAViewManager.Instance.CheckFinalEnable(DynamicActivityId.DynamicActivity_limitck))
            {
                OperateActivityManager.Instance.ReqOAInfo(DynamicActivityId.DynamicActivity_limitck, null);
            }
            _retChKaInfo = DrawCardDataManager.Instance.retChKaInfo;
            // Ticket counts are read here and reused by every later InitView, including the
            // repaints triggered by InitAll.
            goldTicket = BagManager.Instance.GetItemDataByTid(_commonData.gold_token_id);
            gemTicket = BagManager.Instance.GetItemDataByTid(_commonData.gem_token_id);

            // The panel and back button stay hidden while the scene loads; ShowUI turns them back
            // on from the LoadScene callback.
            this.DrawCardPanel.SetActive(false);
            DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(false);
            Camera.main.transform.localPosition = new Vector3(23.83f, 9.53f, 4.27f);
            Camera.main.transform.localRotation = Quaternion.Euler(new Vector3(11.95f, 262.486f, 362.3375f));

            CameraTool.SetCameraFieldOfViewReset(Camera.main,40);

            // LoadSceneOK runs when loading finishes and leads to ShowUI and InitView, so the
            // entries are painted only after the scene is ready.
            DrawCardDataManager.Instance.LoadScene(LoadSceneOK);
        }

        void LoadSceneOK()
        {
            DrawCardDataManager.Instance.ShowSceneEffect(false);
            DrawCardDataManager.Instance.PlaySceneAnim("card");
            DrawCardDataManager.Instance.PlaySceneAnimCard(false);

            // The scene's soul model is shown only while the limited activity is closed.
            if (OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_limitck))
            {
                DrawCardDataManager.Instance.ShowSceneSoul(false);
            }
            else
            {
                DrawCardDataManager.Instance.ShowSceneSoul(true);
            }

            // The camera clip loads asynchronously, and ShowUI below does not wait for it.
            Assets.Scripts.lib.animatorFactoty.AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/gacha_login_camera.anim", clip => CameraTool.PlayCameraAnimation(clip, null));

            ShowUI();
        }

        void ShowUI()
        {
            this.DrawCardPanel.SetActive(true);
            DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);
            InitView(_retChKaInfo);
        }

        void ShowHint()
        {
            // While tips remain, this fires the animator trigger and schedules itself again after
            // 6. Once ChangeText has moved index past the last tip, the list is shuffled, index
            // returns to 0 and one recursive call resumes the cycle. Example: with five tips, the
            // call after index reaches 5 reshuffles and triggers the first tip of the new order.
            if (index < _hints.Count)
            {
                Text_hint_anim.SetTrigger("change");
                tweenid = SuperTween.Instance.DelayCall(6, ShowHint);
            }
            else
            {
                ListRandom(_hints);
                index = 0;
                ShowHint();
            }
        }

        void ChangeText(SuperEvent se)
        {
            // Shows the tip at index and then advances it, which is how ShowHint counts the tips
            // already shown.
            string temp = _hints[index];
            index++;
            Text_hint.text = TextCsv.Load(temp);
        }
        /// <summary>
        /// Swaps each position with a randomly drawn index in place and returns the same list
        /// object; ShowHint ignores the return value and relies on the in-place change.
        /// </summary>
        List<string> ListRandom(List<string> myList)
        {
            System.Random ro = new System.Random();
            int n = 0;
            string temp = string.Empty;
            for (int i = 0; i < myList.Count; i++)
            {

                n = ro.Next(0, myList.Count - 1);
                if (n != i)
                {
                    temp = myList[i];
                    myList[i] = myList[n];
                    myList[n] = temp;
                }
            }
            return myList;
        }

        void InitAll(SimpleEvent se)
        {
            // Refreshes only while the draw module is open. The callback replaces _retChKaInfo
            // with the fresh server info, so later button presses pass it on too.
            if (ModuleVoAssemble.drawCard.State == (int)UIModuleState.OPENED)
            {
                DrawCardDataManager.Instance.ReqViewData(
                    () =>
                    {
                        _retChKaInfo = DrawCardDataManager.Instance.retChKaInfo;
                        InitView(_retChKaInfo);
                    });
            }
        }

        /// <summary>
        /// Repaints every price, free label and notice dot from the server data. The cooldown and
        /// activity timers are registered here, replacing any earlier registration.
        /// </summary>
        void InitView(RetChKaInfo data)
        {
            // The limited soul panel is shown or hidden from the activity state on every repaint.
            if (OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_limitck))
            {
                Panel_card3_noraml_s.SetActive(true);
            }
            else
            {
                Panel_card3_noraml_s.SetActive(false);
            }
            // _data is the copy that UpdateCoinCd counts down, while _retChKaInfo is what the
            // buttons pass on.
            _data = data;
            // Shows free pulls left against the configured maximum, for example 2 left of 5 gives
            // "(2/5)".
            _card1TimeNum.text = string.Format("({0}/{1})", data.gold_free_num, _commonData.gold_free_num);
            // The cooldown tick is needed only while a free pull is waiting to return.
            // Unregistering first stops a repaint from adding a second registration.
            if (data.gold_cooldown > 0 && data.gold_free_num > 0)
            {
                TimerManager.Instance.UnRegister(UpdateCoinCd);
                TimerManager.Instance.Register(UpdateCoinCd, 1, true);
            }

            // A price is shown when no free pull is left or one is still cooling down. For
            // example, free 1 with cooldown 120 shows the price, and free 1 with cooldown 0 shows
            // the free label and a red dot.
            if (data.gold_free_num <= 0 || data.gold_cooldown > 0)
            {
                _card1CoinNumNormal.text = string.Format("{0}", _commonData.one_gold_price);
                if (UserManager.Instance.UserInfo.gold >= _commonData.one_gold_price)
                {
                    _card1CoinNumNormal.color = ColorConst.TextQualityWhite;
                }
                else
                {
                    _card1CoinNumNormal.color = ColorConst.LackRed;
                }
                RedDotCreater.Instance.HideRedDot(_goldNormalGoldRoot, RedDotType.NormalRed);
            }
            else
            {
                _card1CoinNumNormal.text = TextCsv.Load("UI_niudan_free");
                _card1CoinNumNormal.color = ColorConst.GreenColor;
                RedDotCreater.Instance.ShowRedDot(_goldNormalGoldRoot, new Vector3(-220, 20, 0), RedDotType.NormalRed);
            }

            // Any free ticket pull shows the free label and red dot whatever the balance is.
            if (data.ticket_free_num > 0)
            {
                _card2DiamondTenNormal.text = TextCsv.Load("UI_niudan_fetch_free");
                _card2DiamondTenNormal.color = ColorConst.GreenColor;
                RedDotCreater.Instance.ShowRedDot(_gemNormalGemRoot, new Vector3(-220, 20, 0), RedDotType.NormalRed);
            }
            else
            {
                _card2DiamondTenNormal.text = string.Format("{0}", _commonData.one_gem_price);
                if (UserManager.Instance.UserInfo.ticket >= _commonData.one_gem_price)
                {
                    _card2DiamondTenNormal.color = ColorConst.TextQualityOrange;
                }
                else
                {
                    _card2DiamondTenNormal.color = ColorConst.LackRed;
                }
                RedDotCreater.Instance.HideRedDot(_gemNormalGemRoot, RedDotType.NormalRed);
            }
            //普通黄金卡抽卡税
            if (goldTicket.num >= 10)
            {
                // With ten or more gold tickets the red dot also counts gold_left; with one to
                // nine tickets only gold_sigle_left counts.
                if (_data.gold_left > 0 || _data.gold_sigle_left > 0)
                {
                    RedDotCreater.Instance.ShowRedDot(_goldNormalTicketRoot, new Vector3(-220, 20, 0), RedDotType.NormalRed);
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_goldNormalTicketRoot, RedDotType.NormalRed);
                }

                // Tickets replace the gold price whenever the free pull is unavailable; the
                // counter reads held over needed, so 3 tickets show "3/1".
                if (_data.gold_free_num <= 0 || _data.gold_cooldown > 0)
                {                    
                    _goldNormalTicketRoot.SetActive(true);
                    _godlNormalTicketText.text = string.Format("{0}/{1}", goldTicket.num, 1);
                    _goldNormalGoldRoot.SetActive(false);
                }
                else
                {
                    _goldNormalTicketRoot.SetActive(false);
                    _goldNormalGoldRoot.SetActive(true);
                }
            }
            else if (goldTicket.num >= 1)
            {
                if (_data.gold_sigle_left > 0)
                {
                    RedDotCreater.Instance.ShowRedDot(_goldNormalTicketRoot, new Vector3(-220, 20, 0), RedDotType.NormalRed);
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_goldNormalTicketRoot, RedDotType.NormalRed);
                }

                if (_data.gold_free_num <= 0 || _data.gold_cooldown > 0)
                {
                    _goldNormalTicketRoot.SetActive(true);
                    _godlNormalTicketText.text = string.Format("{0}/{1}", goldTicket.num, 1);
                    _goldNormalGoldRoot.SetActive(false);
                }
                else
                {
                    _goldNormalTicketRoot.SetActive(false);
                    _goldNormalGoldRoot.SetActive(true);
                }
            }
            else
            {
                // With no tickets the gold price root is shown and the ticket red dot is cleared.
                RedDotCreater.Instance.HideRedDot(_goldNormalTicketRoot, RedDotType.NormalRed);
                _goldNormalTicketRoot.SetActive(false);
                _goldNormalGoldRoot.SetActive(true);
            }
            //钻石卡抽卡税
            if (gemTicket.num >= 10)
            {
                // Gem tickets follow the gold pattern, with gem_left and gem_sigle_left feeding
                // the red dot at ten or more.
                if (_data.gem_left > 0 || _data.gem_sigle_left > 0)
                {
                    RedDotCreater.Instance.ShowRedDot(_gemNormalTicketRoot, new Vector3(-220, 20, 0), RedDotType.NormalRed);
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_gemNormalTicketRoot, RedDotType.NormalRed);
                }

                // At ten or more tickets, the gem price root is swapped only when gem_sigle_left
                // is positive. In that case the ticket root replaces it only when no free ticket
                // pull remains.
                if (_data.gem_sigle_left > 0)
                {
                    if (_data.ticket_free_num <= 0)
                    {
                        _gemNormalTicketRoot.SetActive(true);
                        _gemNormalTicketText.text = string.Format("{0}/{1}", gemTicket.num, 1);
                        _gemNormalGemRoot.SetActive(false);
                    }
                    else
                    {
                        _gemNormalTicketRoot.SetActive(false);
                        _gemNormalGemRoot.SetActive(true);
                    }
                }
                // The half-price offer is hidden whenever any gem ticket is held.
                _normalHalfRoot.SetActive(false);
            }
            else if (gemTicket.num >= 1)
            {
                if (_data.gem_sigle_left > 0)
                {
                    RedDotCreater.Instance.ShowRedDot(_gemNormalTicketRoot, new Vector3(-220, 20, 0), RedDotType.NormalRed);
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_gemNormalTicketRoot, RedDotType.NormalRed);
                }

                if (_data.ticket_free_num <= 0)
                {
                    _gemNormalTicketRoot.SetActive(true);
                    _gemNormalTicketText.text = string.Format("{0}/{1}", gemTicket.num, 1);
                    _gemNormalGemRoot.SetActive(false);
                }
                else
                {
                    _gemNormalTicketRoot.SetActive(false);
                    _gemNormalGemRoot.SetActive(true);
                }
                _normalHalfRoot.SetActive(false);
            }
            else
            {
                RedDotCreater.Instance.HideRedDot(_gemNormalTicketRoot, RedDotType.NormalRed);
                _gemNormalTicketRoot.SetActive(false);
                _gemNormalGemRoot.SetActive(true);
                // The half price is offered only when gem_use_num is 0, no gem ticket is held and
                // no free ticket pull remains.
                if (data.gem_use_num == 0)
                {
                    if (data.ticket_free_num <= 0)
                    {
                        _gemNormalGemRoot.SetActive(false);
                        _normalHalfRoot.SetActive(true);
                        _normalOldPrice.text = _commonData.one_gem_price.ToString();
                        // The new price is one_gem_price times first_airtravel_halfprice, and the
                        // red dot appears when the ticket balance covers that product.
                        _normalNewPrice.text = (_commonData.one_gem_price * _commonData.first_airtravel_halfprice).ToString();
                        if (UserManager.Instance.UserInfo.ticket >= _commonData.one_gem_price * _commonData.first_airtravel_halfprice)
                            RedDotCreater.Instance.ShowRedDot(_normalHalfRoot, new Vector3(-265, 20, 0), RedDotType.NormalRed);
                    }
                    else
                    {
                        _normalHalfRoot.SetActive(false);
                    }
                }
                else
                {
                    _normalHalfRoot.SetActive(false);
                }
            }
            // The limited soul entry is painted only while the activity is open.
            if (OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_limitck))
            {
                _oaData = OperateActivityManager.Instance.GetOAData(DynamicActivityId.DynamicActivity_limitck);
                // roll_card_ship_cost comes from the same CommonObj row 1 that _commonData holds.
                int currentPrice = StaticData.GetData<CommonObj>(1).roll_card_ship_cost;
                // Picks green for a free pull, orange when the ticket balance covers the cost and
                // red otherwise; the block below sets the same colors together with the text.
                if (_data.limit_gem_left > 0)
                {
                    Text_card3_soul_num.color = ColorConst.GreenColor;
                }
                else if (UserManager.Instance.UserInfo.ticket >= currentPrice)
                {
                    Text_card3_soul_num.color = ColorConst.TextQualityOrange;
                }
                else
                {
                    Text_card3_soul_num.color = ColorConst.LackRed;
                }

                // A free pull shows the free label and a red dot; otherwise the cost is shown, red
                // when the balance is short. For example, a cost of 200 with 150 tickets shows
                // "200" in red.
                if (data.limit_gem_left > 0)
                {
                    RedDotCreater.Instance.ShowRedDot(Panel_card3_soul, new Vector3(-220, 20, 0), RedDotType.NormalRed);
                    Text_card3_soul_num.text = TextCsv.Load("UI_niudan_fetch_free");
                    Text_card3_soul_num.color = ColorConst.GreenColor;
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(Panel_card3_soul, RedDotType.NormalRed);
                    Text_card3_soul_num.text = currentPrice.ToString();
                    if (UserManager.Instance.UserInfo.ticket < currentPrice)
                    {
                        Text_card3_soul_num.color = ColorConst.LackRed;
                    }
                    else
                    {
                        Text_card3_soul_num.color = ColorConst.TextQualityOrange;
                    }
                }

                // Called once now so the countdown text is filled before the first timer tick.
                SoulTimeUpdate();

                // Unregistering first keeps repeated InitView calls from stacking countdown
                // timers.
                TimerManager.Instance.UnRegister(SoulTimeUpdate);
                TimerManager.Instance.Register(SoulTimeUpdate, 1, true);
            }
            // Cancels any pending ShowHint before the tips restart from the first entry.
            SuperTween.Instance.Remove(tweenid);
            index = 0;
            string temp = _hints[index];
            Text_hint.text = TextCsv.Load(temp);
            // The first ChangeText after this shows _hints[0] again and moves index to 1.
            ShowHint();
        }

        void SoulTimeUpdate()
        {
            // param3 of the activity's special unit is taken as the end time and compared against
            // ServerTime.
            int endTime = _oaData.specialUnit.param3;
            // Once the end time is reached, the ended notice is shown and the timer stops itself.
            if (ServerTime.Instance.GetTime() >= endTime)
            {

                Text_card3_normal.text = TextCsv.Load("Tips_hunxia_notice1");
                TimerManager.Instance.UnRegister(SoulTimeUpdate);
            }
            else
            {
                // Under one full day of 86400 seconds the remainder uses SecondsToHHMMSS,
                // otherwise SecondsToDHHMMSS. For example, 3600 left gives a quotient of 0, and
                // 90000 left gives 1.
                Text_card3_normal.text = TextCsv.Load("Tips_hunxia_notice2") +
                    ((endTime - ServerTime.Instance.GetTime())/86400<=0?TimeUtils.SecondsToHHMMSS(endTime - ServerTime.Instance.GetTime()): TimeUtils.SecondsToDHHMMSS(endTime - ServerTime.Instance.GetTime()));
            }
        }

        void UpdateCoinCd()
        {
                // Each tick lowers the cooldown by one until it is zero or below; that tick
                // repaints the gold entry, notifies the main view and unregisters. A cooldown of 3
                // takes three decrements, and the fourth tick repaints.
                if (_data.gold_cooldown <= 0)
                {
                    if (_data.gold_free_num > 0)
                    {
                        _card1CoinNumNormal.text = TextCsv.Load("UI_niudan_free");
                        _card1CoinNumNormal.color = ColorConst.GreenColor;
                        RedDotCreater.Instance.ShowRedDot(_goldNormalGoldRoot, new Vector3(-220, 20, 0), RedDotType.NormalRed);
                    }
                    else
                    {
                        _card1CoinNumNormal.text = _commonData.one_gold_price.ToString();
                        if (UserManager.Instance.UserInfo.gold >= _commonData.one_gold_price)
                        {
                            _card1CoinNumNormal.color = ColorConst.TextQualityWhite;
                        }
                        else
                        {
                            _card1CoinNumNormal.color = ColorConst.LackRed;
                        }
                    }
                    // Clamped to 0 so a later InitView treats the cooldown as finished.
                    _data.gold_cooldown = 0;
                    if (_data.gold_free_num <= 0)
                    {
                        // The ticket count is read from the bag again here rather than from the
                        // cached goldTicket.
                        var ticket = BagManager.Instance.GetItemDataByTid(_commonData.gold_token_id);
                        if (ticket.num >= 1)
                        {
                            _goldNormalTicketRoot.SetActive(true);
                            _goldNormalGoldRoot.SetActive(false);
                        }
                        else
                        {
                            _goldNormalGoldRoot.SetActive(true);
                            _goldNormalTicketRoot.SetActive(false);
                        }
                    }
                    else
                    {
                        _goldNormalGoldRoot.SetActive(true);
                        _goldNormalTicketRoot.SetActive(false);                        
                    }
                    // Asks the main view to recheck its supply red dot, since the gold entry's
                    // free state has just been repainted.
                    SimpleEvent ev = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
                    ev.data = new object[] { MainViewRedDotType.SupplyRedDot };
                    EventBus.Instance.Dispatch(ev);
                    TimerManager.Instance.UnRegister(UpdateCoinCd);
                }
                else
                {
                    _data.gold_cooldown -= 1;
                }
        }
        public override void Close()
        {
            // Undoes the camera setup from Open, stops the soul countdown and cancels the pending
            // tip before destroying the draw scene.
            CameraTool.ClearCamera();
            TimerManager.Instance.UnRegister(SoulTimeUpdate);
            SuperTween.Instance.Remove(tweenid);
            Dispose();
        }

        private void Dispose()
        {
            DrawCardDataManager.Instance.DestroyScene();
        }

        public override void Back()
        {
            // When the model asked to return to the main view, the flag is cleared so the request
            // is used once, and GameMain opens instead of the default back behavior.
            if (_rcm != null && _rcm.IsBackMain)
            {
                _rcm.IsBackMain = false;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
            }
            else
            {
                base.Back();
            }
        }

        #region Model

        /// <summary>
        /// Server draw info passed to the drawing panel by the three buttons; it is set in Open and
        /// on daily reset.
        /// </summary>
        private RetChKaInfo _retChKaInfo;

        /// <summary>
        /// The info InitView last painted; UpdateCoinCd decrements its gold_cooldown.
        /// </summary>
        private RetChKaInfo _data;

        /// <summary>
        /// Limited activity data read by SoulTimeUpdate, set by InitView only while the activity is
        /// open.
        /// </summary>
        OAData _oaData;

        /// <summary>
        /// Bag entries for the gold and gem ticket items, read in Open and used for the ticket
        /// counts and red dots in InitView.
        /// </summary>
        private ItemData goldTicket;
        private ItemData gemTicket;

        /// <summary>
        /// Row 1 of CommonObj, loaded in Awake.
        /// </summary>
        private CommonObj _commonData;
        #endregion

        /// <summary>
        /// Open's model when it is a UIRandomCardModel; Back reads and clears its IsBackMain flag.
        /// </summary>
        UIRandomCardModel _rcm;

        #region 动效
        static System.Action<AnimationClip> ayy; 
        #endregion

    }
}
