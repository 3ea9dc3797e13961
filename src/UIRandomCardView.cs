/*
 * Runs a card-draw screen with three pools, chosen by the opened model's type: 0 for the card1
 * (gold) pool, 1 for the card2 (diamond) pool and 2 for the card3 (soul) pool, which is filled
 * only while its limited activity is open. Open loads the draw scene, and the callback chain
 * LoadSceneOK, ShowUI, RefreshUI and InitBtn then fills prices, free counts, ticket counts and red
 * dots from server view data. A draw button stores the draw kind in _curType and sends a request.
 * On success the view reloads button data, builds a shuffle list and spins a highlight across hero
 * portraits in RandomAnim. The spin then either reveals items one by one in ShowResult or hands
 * the soul result to another panel. ClosePanel and Back clear the spawned objects through Dispose
 * and return to the pool screen, where RefreshUI re-enables the input that the draw turned off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.utils;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.modules.DrawCard;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.common.timer;
using game.common.ui.events;
using game.modules;
using game.modules.drawcard;
using game.modules.fashion;
using game.modules.gamemain;
using game.modules.hero;
using game.modules.phpcount;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;

/// <summary>
/// Holds two screens in one view: the pool screen under _randomRoot with the spinning portraits,
/// and the result screen under _drawCardShowPanel. The code moves between them by toggling these
/// two roots together with the back-button layer.
/// </summary>
public class UIRandomCardView : ViewBase
{
    //第一个抽一赠十背景
    [UIChild("Panel_card1_touch_content")] private GameObject Panel_card1_touch_content;

    /// <summary>
    /// Diamond pool content; RefreshUI shows it when _model.type is 1 and hides it for types 0 and
    /// 2.
    /// </summary>
    [UIChild("Panel_card2_touch_content")] private GameObject Panel_card2_touch_content;

    /// <summary>
    /// Soul pool content; RefreshUI shows it for _model.type 2 and also refreshes the soul star
    /// panel in that case.
    /// </summary>
    [UIChild("Panel_card3_touch_content")] private GameObject Panel_card3_touch_content;

    /// <summary>
    /// 第一个抽一赠十的一次价格
    /// </summary>
    [UIChild("Panel_card1_gold_touch")] private GameObject _goldTouch1GoldRoot;

    /// <summary>
    /// 第一个抽一赠十10次价格
    /// </summary>
    [UIChild("Panel_card1_gold_touch_10")] private GameObject _goldTouch10GoldRoot;

    /// <summary>
    /// 第一个抽一赠十的倒计时
    /// </summary>
    [UIChild("Text_card1_time_title1")] private Text _card1TimeTitleTouch1;

    /// <summary>
    /// 第一个抽一赠十的价格Text
    /// </summary>
    [UIChild("Text_lxone1")] private Text _goldOneText;

    /// <summary>
    /// 第一个抽一赠十的价格Text_10
    /// </summary>
    [UIChild("Text_lxten1")] private Text _goldTenText;

    /// <summary>
    /// 第一个抽一赠十价格
    /// </summary>
    [UIChild("Text_card1_gold_num_touch_10")] private Text _card1CoinTenTouch;

    /// <summary>
    /// 第一个抽一赠十的倒计时
    /// </summary>
    [UIChild("Text_card2_time_title2")] private Text _card2DiamondTimeTitleTouch;

    /// <summary>
    /// Diamond single-draw price label. InitBtn shows free text in green while ticket_free_num is
    /// above zero, and hides the label while the half-price single offer is shown in its place.
    /// </summary>
    [UIChild("Text_card2_diamond_num_touch")]
    private Text _card2DiamondOneTouch;

    /// <summary>
    /// 第一个抽一赠十的钻石1价格
    /// </summary>
    [UIChild("Panel_card2_diamond_touch")] private GameObject _gemTouch1GemRoot;

    /// <summary>
    /// 第一个抽一赠十的钻石10价格
    /// </summary>
    [UIChild("Text_card2_diamond_num_touch_10")]
    private Text _card2DiamondTenTouch;

    /// <summary>
    /// 第一个抽一赠十的价格Text
    /// </summary>
    [UIChild("Text_lxone2")] private Text _diamondOneText;

    /// <summary>
    /// Shown instead of _diamondOneText once ticket_hero_num - 1 is zero or less; InitBtn always
    /// toggles the two in opposite directions.
    /// </summary>
    [UIChild("Text_bdgdj")] private Text _mustGetText;

    /// <summary>
    /// 第一个抽一赠十的金币单次券
    /// </summary>
    [UIChild("Panel_card1_jz_toucn")] private GameObject _goldTouch1TicketRoot;

    /// <summary>
    /// 第一个抽一赠十的金币10次券
    /// </summary>
    [UIChild("Panel_card1_jz_touch_10")] private GameObject _goldTouch10TicketRoot;

    /// <summary>
    /// Shows the gold token count against the one token a single draw needs, formatted as
    /// "count/1".
    /// </summary>
    [UIChild("Text_card1_num_touch")] private Text _godlTouch1TicketText;

    /// <summary>
    /// 第一个抽一赠十的金币10次券数量
    /// </summary>
    [UIChild("Text_card1_num_touch_10")] private Text _godlTouch10TicketText;

    /// <summary>
    /// 第一个抽一赠十的钻石单次券
    /// </summary>
    [UIChild("Panel_card2_jz_touch")] private GameObject _gemTouch1TicketRoot;

    /// <summary>
    /// 第一个抽一赠十的钻石10次券
    /// </summary>
    [UIChild("Panel_card2_jz_touch_10")] private GameObject _gemTouch10TicketRoot;

    /// <summary>
    /// Shows the diamond token count against the one token a single draw needs, formatted as
    /// "count/1".
    /// </summary>
    [UIChild("Text_card2_num_touch")] private Text _gemTouch1TicketText;

    /// <summary>
    /// 第一个抽一赠十的钻石10次券数量
    /// </summary>
    [UIChild("Text_card2_num_touch_10")] private Text _gemTouch10TicketText;

    /// <summary>
    /// 休闲抽一赠十的金币1次文字
    /// </summary>
    [UIChild("Text_card1_gold_num_touch")] private Text _card1CoinOneTouch;

    /// <summary>
    /// 第一个抽一赠十的钻石10次价格
    /// </summary>
    [UIChild("Panel_card2_diamond_touch_10")]
    private GameObject _gemTouch10GemRoot;

    /// <summary>
    /// 第二个抽10送10循环处理
    /// </summary>
    [UIChild("Half10Root")] private GameObject _half10Root;

    /// <summary>
    /// Half-price single diamond offer. InitBtn shows it only when the bag holds no diamond tokens,
    /// no free diamond draw remains and gem_use_num is zero.
    /// </summary>
    [UIChild("Half1Root")] private GameObject _half1Root;

    /// <summary>
    /// Full ten-draw price, shown next to the discounted value in _goldNewHalfPrice10.
    /// </summary>
    [UIChild("Text_card2_num_gray_2")] private Text _goldOldHalfPrice10;

    /// <summary>
    /// Discounted ten-draw price: ten_gem_price multiplied by first_airtravel_halfprice.
    /// </summary>
    [UIChild("Text_new_price_2")] private Text _goldNewHalfPrice10;

    /// <summary>
    /// Full single-draw price, shown next to the discounted value in _goldNewHalfPrice1.
    /// </summary>
    [UIChild("Text_card2_num_gray_1")] private Text _goldOldHalfPrice1;

    [UIChild("Text_new_price_1")] private Text _goldNewHalfPrice1;

    /// <summary>
    /// Opens the gold pool's reward list through OnGoldResClick.
    /// </summary>
    [UIChild("btn_zyyl1")] private GameObject _goldResBtn;

    /// <summary>
    /// Opens the diamond pool's reward list through OnDiamondResClick.
    /// </summary>
    [UIChild("btn_zyyl2")] private GameObject _diamondResBtn;

    /// <summary>
    /// Pool-screen draw buttons are wired in Awake to the four gold and diamond handlers. They do
    /// not react while SetEventListener(false) is in effect.
    /// </summary>
    [UIChild("btn_lxone1")] private GameObject _coinOne;

    [UIChild("btn_lxten1")] private GameObject _coinTen;

    [UIChild("btn_lxone2")] private GameObject _diamondOne;

    [UIChild("btn_lxten2")] private GameObject _diamondTen;

    /// <summary>
    /// Soul single price. It shows free text in green while limit_gem_left is above zero; otherwise
    /// it shows roll_card_ship_cost, coloured by the player's ticket balance.
    /// </summary>
    [UIChild("Text_card3_soul_num_touch")] private Text Text_card3_soul_num_touch;

    /// <summary>
    /// Soul five-draw price, five times roll_card_ship_cost; for example, a cost of 30 shows 150.
    /// </summary>
    [UIChild("Text_card3_soul_num_touch_10")]
    private Text Text_card3_soul_num_touch_10;

    /// <summary>
    /// Red-dot anchor that InitBtn lights while a free limited soul draw remains.
    /// </summary>
    [UIChild("Panel_card3_soul_touch")] private GameObject Panel_card3_soul_touch;

    /// <summary>
    /// Opens the soul award preview with _sam.
    /// </summary>
    [UIChild("btn_zyyl3")] private GameObject btn_zyyl3;

    [UIChild("btn_lxone3")] private GameObject btn_lxone3;

    [UIChild("btn_lxten3")] private GameObject btn_lxten3;

    /// <summary>
    /// Static frame shown in place of _selectEffect when ShowHeroBigImage resolves the id 1000000.
    /// </summary>
    [UIChild("eff_kuang_01")] private GameObject eff_kuang_01;

    /// <summary>
    /// Star panel for the soul pool's featured drop, filled only when that drop item has type_big
    /// 3.
    /// </summary>
    [UIChild("Panel_soul_star_info")] private game.modules.drawcard.UIDrawSoulStarInfo Panel_soul_star_info;

    //抽卡值
    public const int SOUL_NUM = 5;

    /// <summary>
    /// Pool-screen content. Open keeps it hidden until the draw scene has loaded, and ShowUI turns
    /// it on.
    /// </summary>
    [UIChild("Panel_root")] private GameObject Panel_root;

    /// <summary>
    /// Effect objects bound to names numbered 1 to SOUL_NUM; the callback at the end of RandomAnim
    /// hides all of them.
    /// </summary>
    [UIList("eff_UIRandomCardPrefabNew_", 1, SOUL_NUM)]
    private List<GameObject> _effectList = new List<GameObject>();

    /// <summary>
    /// Gold pool tip, built in InitBtn from the name of the gold price item.
    /// </summary>
    [UIChild("Text_card1_normal")] private Text _goldTipText;

    /// <summary>
    /// Diamond pool tip, built in InitBtn from the name of the gem price item.
    /// </summary>
    [UIChild("Text_card2_normal")] private Text _diammondTipText;

    /// <summary>
    /// Opening flicker. It is shown with Panel_root in ShowUI and hidden when the result screen
    /// opens.
    /// </summary>
    [UIChild("S_Flicker_open")] private GameObject S_Flicker_open;

    /// <summary>
    /// Award list model for the soul preview. It is rebuilt in InitBtn only while the limited
    /// activity is open, and otherwise keeps its previous value, which is null before the first
    /// build.
    /// </summary>
    private UIDrawCardSoulAwardViewModel _sam;

    /// <summary>
    /// Limited activity data. Its specialUnit.param1 selects the small drop bag read in
    /// RefeshHeroInfo and InitBtn.
    /// </summary>
    private OAData _oaData;

    /// <summary>
    /// Hero id and item id of the soul pool's featured prize. InitBtn resets both to 0 and sets
    /// them only for a type_big 3 drop; they are passed to the soul card panel after the spin.
    /// </summary>
    private int soulMainHeroId;
    private int soulMainHeroItemId;
       
    /// <summary>
    /// Opening model; its type picks the pool for every panel toggle and portrait lookup.
    /// </summary>
    private UIDrawCardModel _model;

    /// <summary>
    /// Server draw counters. The field is null until the first InitBtn callback, which is why
    /// UpdateMainPriceColor checks it. UpdateMainViewData and UpdateCoinCd also change it locally.
    /// </summary>
    private RetChKaInfo _retChKaInfo;

    /// <summary>
    /// Bag entry for the gold token, refreshed in each InitBtn callback; UpdatePrice checks it for
    /// null before use.
    /// </summary>
    private ItemData goldTicket;

    /// <summary>
    /// Bag entry for the diamond token, refreshed in each InitBtn callback; UpdatePrice checks it
    /// for null before use.
    /// </summary>
    private ItemData gemTicket;

    /// <summary>
    /// Config row with id 1, read once in Awake. It supplies prices, free-draw totals, token ids,
    /// the half-price factor and level thresholds.
    /// </summary>
    private CommonObj _commonData;

#region 抽卡结果界面变量
    /// <summary>
    /// Result-screen ticket panels. They replace the coin or diamond price panels when the bag
    /// holds enough tokens for the repeat draw: 1 for a single draw, 10 for a ten draw.
    /// </summary>
    [UIChild("Panel_card_jz_gold_num")] private GameObject _goldTicketRoot;

    [UIChild("Panel_card_jz_gem_num")] private GameObject _gemTicketRoot;

    [UIChild("Text_card_jz_gold_num")] private Text _goldTicketNum;

    [UIChild("Text_card_jz_gem_num")] private Text _gemTicketNum;

    /// <summary>
    /// 底部包含循环的物物品
    /// </summary>
    [UIList("Image_goods", 1, 10)] private List<GameObject> _drawTenRootList = new List<GameObject>();

    /// <summary>
    /// 包含循环的内容
    /// </summary>
    [UIChild("Panel_goods_one")]
    private GameObject _drawOnePanel;

    /// <summary>
    /// 循环的内容
    /// </summary>
    [UIChild("Panel_goods_ten")] private GameObject _drawTenPanel;

    /// <summary>
    /// 确定按钮
    /// </summary>
    [UIChild("btn_qd")] private GameObject _confirmBtn;

    /// <summary>
    /// 一次抽
    /// </summary>
    [UIChild("btn_zlyc")] private GameObject _againOneBtn;

    /// <summary>
    /// 十次抽
    /// </summary>
    [UIChild("btn_zlsc")] private GameObject _againTenBtn;

    /// <summary>
    /// 金币数量显示
    /// </summary>
    [UIChild("Panel_card_gold_num")] private GameObject _coinPricePanel;

    /// <summary>
    /// 钻石数量显示
    /// </summary>
    [UIChild("Panel_card_diamond_num")] private GameObject _diamondPricePanel;
    

    /// <summary>
    /// 底部金币花费
    /// </summary>
    [UIChild("Text_card_gold_num")] private Text _coinPrice;

    /// <summary>
    /// 底部钻石消费
    /// </summary>
    [UIChild("Text_card_diamond_num")] private Text _diamondPrice;

    /// <summary>
    /// 金币补偿提示
    /// </summary>
    [UIChild("Text_card_title_1")] private Text _oneTip;

    /// <summary>
    /// 钻石补偿提示
    /// </summary>
    [UIChild("Text_card_title_10")] private Text _tenTip;

    /// <summary>
    /// Result-screen half-price panel for diamond repeats. It is shown when no token covers the
    /// repeat and the last result reports gem_use_num 0 (single) or ten_gem_flag false (ten).
    /// </summary>
    [UIChild("Half1Root_Random")] private GameObject _halfRoot;

    /// <summary>
    /// 折扣后原价
    /// </summary>
    [UIChild("Text_card2_num_gray_3")] private Text _oldPriceText;

    /// <summary>
    /// 冲折扣后的价格
    /// </summary>
    [UIChild("Text_new_price_3")] private Text _newPriceText;

    /// <summary>
    /// 驼峰物品根
    /// </summary>
    [UIChild("Image_goods")]
    private GameObject _drwaOneRoot;

    /// <summary>
    /// 抽卡预览主界面
    /// </summary>
    [UIChild("UIDrawCardGoodsPrefab")]
    private GameObject _drawCardShowPanel;
#endregion
    /// <summary>
    /// 随机英雄排布界面特效根
    /// </summary>
    [UIChild("EffectRoot")] private GameObject _effectRoot;

    /// <summary>
    /// 抽卡主界面根
    /// </summary>
    [UIChild("RandomRoot")]
    private GameObject _randomRoot;

    /// <summary>
    /// 金币特效界面
    /// </summary>
    [UIChild("toujin_01")] private GameObject _animObj;

    /// <summary>
    /// Highlight frame created in Awake under _effectRoot. ShowHeroBigImage moves it onto the
    /// portrait slot of the current shuffle entry.
    /// </summary>
    private GameObject _selectEffect;

    /// <summary>
    /// 卡牌英雄位置
    /// </summary>
    [UIList("Image_hero_", 1, SOUL_NUM + 11)]
    private List<RectTransform> _cardHeroList = new List<RectTransform>();

    /// <summary>
    /// Sixteen slot markers, numbered 1 to SOUL_NUM + 11. GetHeroHeadPos2 caches their local
    /// positions once into _cardPos2List.
    /// </summary>
    [UIList("Image_card_head", 1, SOUL_NUM + 11)]
    private List<GameObject> _cardHead = new List<GameObject>();

    /// <summary>
    /// Shuffle entries built by MakeShowHeroList: five random rows plus the table's last row, which
    /// RandomAnim lands on.
    /// </summary>
    private List<RollCardUiObj> _showHeroHeadList = new List<RollCardUiObj>();

    /// <summary>
    /// Cached slot positions, indexed by RollCardUiObj ID minus 1; for example, ID 9 uses the ninth
    /// marker.
    /// </summary>
    private List<Vector2> _cardPos2List = new List<Vector2>();

    /// <summary>
    /// 随机卡图界面
    /// </summary>
    [UIChild("Image_card_hero")] private GameObject _heroBg;
        
    /// <summary>
    /// 按钮父物体
    /// </summary>
    [UIChild("Btn")]
    private GameObject _btnRoot;
    
    /// <summary>
    /// Last gold or diamond result, read by RandomAnim, ShowResult, UpdatePrice, InitRandomView and
    /// UpdateMainViewData.
    /// </summary>
    private MsgPb.RetChka _result;

    /// <summary>
    /// Last soul draw reply, passed to the soul card panel once the spin ends.
    /// </summary>
    private MsgPb.RetCkLimit _soulResult;

    private bool _isFirstEnter = true;

    /// <summary>
    /// Current draw kind, set by each click handler before its request. Later steps branch on it,
    /// and the repeat buttons reuse it.
    /// </summary>
    private int _curType;

    /// <summary>
    /// The nine pool-screen listeners, switched on and off together by SetEventListener. The
    /// result-screen listeners are stored separately.
    /// </summary>
    private List<UIEventListener> _eventListeners;

    /// <summary>
    /// 是否能返回
    /// </summary>
    private bool _canBack;

    /// <summary>
    /// 抽卡次数
    /// </summary>
    private int _randomNum = 20;

    /// <summary>
    /// 是否再次进行抽卡
    /// </summary>
    private bool _isAgain;

    /// <summary>
    /// Hero highlight effects spawned by AddHeroEffect and destroyed in Dispose.
    /// </summary>
    private List<GameObject> _effectHero = new List<GameObject>();
    /// <summary>
    /// Result item objects spawned by ShowResult and destroyed in Dispose before the next reveal.
    /// </summary>
    private List<GameObject> _headItemList = new List<GameObject>();
    /// <summary>
    /// Result-screen button listeners. ShowResult disables them during the reveal and re-enables
    /// them only after the last item finishes.
    /// </summary>
    private UIEventListener _oneEventListener;
    private UIEventListener _tenEventListener;
    private UIEventListener _confrimEventListener;

    public UIRandomCardView()
    {
    }

    void Awake()
    {
        // Binds the UIChild and UIList fields; every later reference to a child object depends on
        // this running first.
        this.InitAllChildren();
        // Both handlers run on every resource change. One recolours the pool-screen prices; the
        // other rebuilds the result-screen cost panel for _curType.
        EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", UpdateMainPriceColor);
        EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", UpdatePrice);
        _commonData = StaticData.GetData<CommonObj>(1);
        _eventListeners = new List<UIEventListener>();
        // Nine pool-screen listeners are collected so SetEventListener can disable them as a group
        // while a draw is in progress.
        var listener = UIEventListener.Get(_coinOne);
        listener.onClick = CoinDrawCardOne;
        _eventListeners.Add(listener);
        listener = UIEventListener.Get(_coinTen);
        listener.onClick = CoinDrawCardTen;
        _eventListeners.Add(listener);
        listener = UIEventListener.Get(_diamondOne);
        listener.onClick = DiamondDrawCardOne;
        _eventListeners.Add(listener);
        listener = UIEventListener.Get(_diamondTen);
        listener.onClick = DiamondDrawCardTen;
        _eventListeners.Add(listener);
        listener = UIEventListener.Get(_goldResBtn);
        listener.onClick = OnGoldResClick;
        _eventListeners.Add(listener);
        listener = UIEventListener.Get(_diamondResBtn);
        listener.onClick = OnDiamondResClick;
        _eventListeners.Add(listener);
        
        listener = UIEventListener.Get(btn_zyyl3);
        listener.onClick = SoulPerviewPanelOnClick;
        _eventListeners.Add(listener);
        listener = UIEventListener.Get(btn_lxone3);
        listener.onClick = SoulOnePreview;
        _eventListeners.Add(listener);
        listener = UIEventListener.Get(btn_lxten3);
        listener.onClick = SoulFivePreview;
        _eventListeners.Add(listener);
        // The highlight frame is created once here and reused for every spin.
        _selectEffect = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_kuang_02.prefab");
        _selectEffect.transform.SetParent(_effectRoot.transform, false);
        // Positions must be cached before any spin, because ShowHeroBigImage indexes
        // _cardPos2List.
        GetHeroHeadPos2();
        // The confirm and repeat buttons are not added to _eventListeners. ShowResult enables and
        // disables them itself.
        _confrimEventListener = UIEventListener.Get(_confirmBtn);
        _confrimEventListener.onClick = ClosePanel;
        // Both repeat buttons call AgainDrawCard, which repeats whatever _curType holds, so the
        // two buttons behave the same.
        _oneEventListener = UIEventListener.Get(_againOneBtn);
        _oneEventListener.onClick = AgainDrawCard;
        _tenEventListener = UIEventListener.Get(_againTenBtn);
        _tenEventListener.onClick = AgainDrawCard;
    }

    /// <summary>
    /// 骰子抽卡奖池一览
    /// </summary>
    private void SoulPerviewPanelOnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // Passes _sam, which InitBtn builds from the limited activity's drop data.
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.drawCardSoulAward, _sam);
    }
    public void CoinDrawCardOne(GameObject go)
    {
        // _curType is set before the request because DrawCardSuccess and the later display steps
        // branch on it.
        _curType = (int)DrawCardType.GOLDONE;
        DrawCardDataManager.Instance.CoinDrawCardOne(DrawCardSuccess);
    }

    public void CoinDrawCardTen(GameObject go)
    {
        _curType = (int)DrawCardType.GOLDTEN;
        DrawCardDataManager.Instance.CoinDrawCardTen(DrawCardSuccess);
    }

    public void DiamondDrawCardOne(GameObject go)
    {
        _curType = (int)DrawCardType.DIAONE;
        DrawCardDataManager.Instance.DiamondDrawCardOne(DrawCardSuccess, null);
    }

    public void DiamondDrawCardTen(GameObject go)
    {
        _curType = (int)DrawCardType.DIATEN;
        DrawCardDataManager.Instance.DiamondDrawCardTen(DrawCardSuccess, null);
    }

    private void SoulOnePreview(GameObject obj)
    {
        // A single soul draw is allowed when the ticket balance covers roll_card_ship_cost or a
        // free limited draw remains (limit_gem_left above zero); otherwise the charge view opens
        // instead.
        int needTicetNum = StaticData.GetData<CommonObj>(1).roll_card_ship_cost;
        if (UserManager.Instance.UserInfo.ticket < needTicetNum &&
            _retChKaInfo.limit_gem_left <= 0)
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
            return;
        }

        _curType = (int)DrawCardType.HEROSOULONE;
        // Kind 0 asks the server for a single soul draw; SoulFivePreview sends kind 1.
        SoulDrawCardReq(0);
    }

    private void SoulFivePreview(GameObject obj)
    {
        int needTicetNum = StaticData.GetData<CommonObj>(1).roll_card_ship_cost;

        // The five-draw needs five times the cost and has no free allowance; for example, a cost
        // of 30 requires at least 150 tickets.
        if (UserManager.Instance.UserInfo.ticket < needTicetNum * 5)
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
            return;
        }
        _curType = (int)DrawCardType.HEROSOULTEN;
        SoulDrawCardReq(1);
    }

    private void SoulDrawCardReq(int kind)
    {
        // Input stays disabled from the request until RefreshUI re-enables it. On a nonzero
        // retcode SoulDrawCardSuccess turns it back on.
        SetEventListener(false);
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // The reply is matched by RET_CK_LIMIT, and the lambda carries kind through so the handler
        // can work out what was spent.
        ReqCkLimit p = new ReqCkLimit();
        p.kind = kind;
        DOAService.Instance.CallRemote<ReqCkLimit>(Command.REQ_CK_LIMIT, p, Command.RET_CK_LIMIT, 
            (obj) => { SoulDrawCardSuccess(obj, kind); });
    }
    
    private void SoulDrawCardSuccess(byte[] data, int kind)
    {
        _soulResult = ProtobufHelper.DeSerialize<MsgPb.RetCkLimit>(data);
        _isAgain = false;
        if (_soulResult.retcode == 0)
        {
            // Recomputes the spend for the DiamondCost report: the single cost, or five times it
            // for kind 1.
            int needTicetNum = StaticData.GetData<CommonObj>(1).roll_card_ship_cost;
            if (kind == 1)
            {
                needTicetNum = needTicetNum * 5;
            }

            // A single draw made while limit_gem_left is above zero is not reported; kind 1 is
            // reported every time, for example 5 × 30 = 150.
            if (kind != 0 || _retChKaInfo.limit_gem_left <= 0)
            {
                PhpCountManager.Instance.DiamondCost(25, needTicetNum);
            }
            // InitBtn refreshes the counters, IntiData rebuilds the shuffle list that RandomAnim
            // reads, and the portrait image is shown before the spin starts.
            InitBtn();
            IntiData();
            _heroBg.SetActive(true);
            
            StartCoroutineManager.Start(RandomAnim());
        }
        else
        {
            SetEventListener(true);
        }

        // Alerts are chosen by retcode separately from the success branch. Codes other than 0 to 3
        // only re-enable input.
        if (_soulResult.retcode == 1)
        {
            AlertPup.Instance().AlertOfTextID("Tips_clone_19");
        }
        else if (_soulResult.retcode == 2)
        {
            AlertPup.Instance().AlertOfTextID("Tips_operate_limit_05");
        }
        else if (_soulResult.retcode == 3)
        {
            AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_34"));
        }
    }

    private void DrawCardSuccess(MsgPb.RetChka result)
    {
        _result = result;
        _isAgain = false;
        if (result.retcode == 0)
        {
            // Input is disabled only for a successful draw; RefreshUI turns it back on when the
            // result screen is closed.
            SetEventListener(false);
            // Kinds at or above HEROSOULONE in DrawCardType skip the gold and diamond reveal.
            if (_curType < (int) DrawCardType.HEROSOULONE)
            {
                // UpdateMainViewData reads _result.items.Count, so _result is assigned at the top
                // of this method first.
                InitBtn();
                UpdateMainViewData();
                IntiData();

                InitRandomView();
            }
        }
        else if (result.retcode == 1)
        {
            // Retcode 1 opens the gold top-up view; 2 and 3 show alerts. In all three cases the
            // input state is left as it was.
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JAddGold);
        }
        else if (result.retcode == 2)
        {
            AlertPup.Instance().AlertOfTextID("Tips_clone_19");
        }
        else if (result.retcode == 3)
        {
            AlertPup.Instance().AlertOfTextID("UI_niudan_gold_tips1");
        }
    }

    private void OnGoldResClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // The reward list panel picks its pool from bigType.
        var model = new DrawCardListModel();
        model.bigType = DrawCardBigType.Gold;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.drawCardRes, model);
    }

    private void OnDiamondResClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        var model = new DrawCardListModel();
        model.bigType = DrawCardBigType.Diammond;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.drawCardRes, model);
    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        _model = model as UIDrawCardModel;
        _drawCardShowPanel.SetActive(false);
        _randomRoot.SetActive(true);

        // The back button is shown and then hidden again within Open, so it stays hidden until
        // ShowUI turns it on after the scene loads.
        DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);
        _selectEffect.SetActive(false);
        eff_kuang_01.SetActive(false);

        // Pool content and the flicker stay hidden while the scene loads.
        Panel_root.SetActive(false);
        S_Flicker_open.SetActive(false);
        DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(false);
        // LoadScene calls LoadSceneOK when it finishes; everything visible waits on that callback.
        DrawCardDataManager.Instance.LoadScene(LoadSceneOK);
    }

    /// <summary>
    /// 界面资源加载完成
    /// </summary>
    private void LoadSceneOK()
    {
        // Starts scene effects and animations before the UI appears. The camera clip loads
        // asynchronously and plays whenever its callback fires, separately from ShowUI.
        DrawCardDataManager.Instance.ShowSceneEffect(true);
        DrawCardDataManager.Instance.PlaySceneAnim("card");
        DrawCardDataManager.Instance.PlaySceneAnimCard(false);
        
        AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/gacha_play_camera.anim", (clip) =>
        {
            CameraTool.PlayCameraAnimation(clip, null);
        });
        //显示界面
        ShowUI();
        
    }

    private void SetEventListener(bool value)
    {
        // Sets enabled on every pool-screen listener and leaves the onClick bindings in place.
        // _canBack follows the same flag, so Back is ignored while input is off.
        foreach (var listener in _eventListeners)
        {
            listener.enabled = value;
        }

        _canBack = value;
    }

    private void ShowUI()
    {
        S_Flicker_open.SetActive(true);
        Panel_root.SetActive(true);
        SoundPlay.Instance.PlayEffectByID(174);
        DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);
        RefreshUI();
    }

    private void RefreshUI()
    {
        // Runs on first display and again after each result screen closes, so this is where
        // pool-screen input comes back.
        SetEventListener(true);
        _heroBg.SetActive(false);

        // Any _model.type other than 0, 1 or 2 leaves the three pool panels as they were.
        if (_model.type == 0)
        {
            Panel_card1_touch_content.SetActive(true);
            Panel_card2_touch_content.SetActive(false);
            Panel_card3_touch_content.SetActive(false);
        }
        else if (_model.type == 1)
        {
            Panel_card1_touch_content.SetActive(false);
            Panel_card2_touch_content.SetActive(true);
            Panel_card3_touch_content.SetActive(false);
        }
        else if (_model.type == 2)
        {
            Panel_card1_touch_content.SetActive(false);
            Panel_card2_touch_content.SetActive(false);
            Panel_card3_touch_content.SetActive(true);
            RefeshHeroInfo();
        }

        
        // RollCardUiObj rows 1 to 16, one per _cardHeroList entry, give a hero id for each pool.
        // That hero's rollcard_pose supplies the portrait's anchored x and y.
        for (int i = 0; i < _cardHeroList.Count; ++i)
        {
            var rollCard = StaticData.GetData<RollCardUiObj>(i+1);
            // 1000000 stays as the id when _model.type matches none of the pools.
            int showIcon = 1000000;

            if (_model.type == 0)
            {
                showIcon = rollCard.gold_id;
            }
            else if (_model.type == 1)
            {
                showIcon = rollCard.diamonds_id;
            }
            else if (_model.type == 2)
            {
                showIcon = rollCard.soulbox_id;
            }

            var heroObj = StaticData.GetData < HeroObj >(showIcon);
            
            _cardHeroList[i].anchoredPosition = new Vector2(heroObj.rollcard_pose[0], heroObj.rollcard_pose[1]);

            // Loads combat_hero_<id> into the slot; for example, id 1203 loads combat_hero_1203.
            TextureUtil.SetImageWithPng(_cardHeroList[i].gameObject, "combat_hero_" + showIcon,
            GameUIPath.HeroHeadIcon, () =>
            {
                
            });
        }
        // Button data is reloaded on every refresh, not only on the first display.
        InitBtn();
    }

    public void RefeshHeroInfo()
    {
        // Nothing changes while the limited activity is closed, so the star panel keeps its
        // previous state.
        if (OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_limitck))
        {
            _oaData = OperateActivityManager.Instance.GetOAData(DynamicActivityId.DynamicActivity_limitck, true);
            List<RollCardSmallDropObj> rollCardSmallDropObjs = StaticData.GetList<RollCardSmallDropObj>();
            // The bag id is param1 × 100 + 1, so param1 7 gives 701. The scan keeps the last
            // matching row, and with no match fall_item_id stays 0.
            int rollCardSmallId = _oaData.specialUnit.param1 * 100 + 1;
            int fall_item_id = 0;
            for (int i = 0; i < rollCardSmallDropObjs.Count; i++)
            {
                if (rollCardSmallDropObjs[i].small_bag_id == rollCardSmallId)
                {
                    fall_item_id = rollCardSmallDropObjs[i].drop_item_id;
                }
            }
            var data = StaticData.GetData<ItemObj>(fall_item_id);
            // Only a type_big 3 drop gets the star panel, filled from the item's use_result.
            if (data.type_big == 3)
            {
                Panel_soul_star_info.gameObject.SetActive(true);
                Panel_soul_star_info.SetData(data.use_result, 0);
            }
            else
            {
                Panel_soul_star_info.gameObject.SetActive(false);
            }
        }
       
    }
    
    private void InitBtn()
    {
        // All of the setup runs inside the ReqViewData callback, which replaces goldTicket,
        // gemTicket and _retChKaInfo before they are read.
        DrawCardDataManager.Instance.ReqViewData(() =>
        {
           goldTicket = BagManager.Instance.GetItemDataByTid(_commonData.gold_token_id);
           gemTicket = BagManager.Instance.GetItemDataByTid(_commonData.gem_token_id);
           _retChKaInfo = DrawCardDataManager.Instance.retChKaInfo;

            ItemObj goldPriceItem = StaticData.GetData<ItemObj>(_commonData.gold_price_item);
            _goldTipText.text = TextCsv.Load("UI_niudan_gold_tips", TextCsv.Load(goldPriceItem.item_name));

            ItemObj gemPriceItem = StaticData.GetData<ItemObj>(_commonData.gem_price_item);
            _diammondTipText.text = TextCsv.Load("UI_niudan_fetch_tips", TextCsv.Load(gemPriceItem.item_name));
            
            //金币抽卡免费下次显示隐藏
            if (_retChKaInfo.gold_free_num > 0)
            {
                // The free-count title is visible only while gold free draws remain.
                _card1TimeTitleTouch1.gameObject.SetActive(true);   
            }
            else
            {
                _card1TimeTitleTouch1.gameObject.SetActive(false);    
            }

            // The diamond single label is reshown here because the half-price branch further down
            // may have hidden it on an earlier pass.
            _card2DiamondOneTouch.gameObject.SetActive(true);
            //金币抽卡CD还有免费次数显示
            if (_retChKaInfo.gold_cooldown > 0 && _retChKaInfo.gold_free_num > 0)
            {
                // Starts a repeating one-second tick in UpdateCoinCd, which counts gold_cooldown
                // down on _retChKaInfo itself; the label starts at the current cooldown.
                TimerManager.Instance.Register(UpdateCoinCd, 1, true);
                _card1TimeTitleTouch1.text = TimeUtils.SecondsToHHMMSS(_retChKaInfo.gold_cooldown);
            }
            else
            {
                // With no running cooldown, the title shows the remaining free draws against the
                // configured total from _commonData.gold_free_num.
                _card1TimeTitleTouch1.text = TextCsv.Load("UI_niudan_freetime", _retChKaInfo.gold_free_num, _commonData.gold_free_num);
            }

            //金币免费次数为0，不显示倒计时
            if (_retChKaInfo.gold_free_num <= 0 || _retChKaInfo.gold_cooldown > 0)
            {
                // The paid gold single shows whenever no free draw is usable, that is, none are
                // left or the cooldown is still running. For example, 1 free draw with a 40-second
                // cooldown still shows the price.
                _card1CoinOneTouch.text = _commonData.one_gold_price.ToString();
                if (UserManager.Instance.UserInfo.gold >= _commonData.one_gold_price)
                {
                    _card1CoinOneTouch.color = ColorConst.TextQualityWhite;
                }
                else
                {
                    _card1CoinOneTouch.color = ColorConst.LackRed;
                }
                RedDotCreater.Instance.HideRedDot(_goldTouch1GoldRoot);
            }
            else
            {
                // A usable free gold draw shows free text in green and lights the red dot on the
                // gold single root.
                _card1CoinOneTouch.text = TextCsv.Load("UI_niudan_free");
                _card1CoinOneTouch.color = ColorConst.GreenColor;
                RedDotCreater.Instance.ShowRedDot(_goldTouch1GoldRoot, new Vector3(55, 22));
            }

            //第一次抽卡的文本显示
            if (_retChKaInfo.gold_free_num > 0)
            {
                // The single label shows gold_free_num only when the player's level reaches
                // train_all_mopup[0] or the VIP level reaches train_all_mopup[1]; otherwise it
                // reads 1. For example, 3 free draws below both thresholds still show 1.
                if (UserManager.Instance.UserInfo.level >= _commonData.train_all_mopup[0] ||
                    UserManager.Instance.UserInfo.vip_level >= _commonData.train_all_mopup[1])
                {
                    _goldOneText.text = TextCsv.Load("UI_Common_Text_253", _retChKaInfo.gold_free_num);
                }
                else
                {
                    _goldOneText.text = TextCsv.Load("UI_Common_Text_253", 1);
                }
            }
            else
            {
                _goldOneText.text = TextCsv.Load("UI_Common_Text_253", 1);
            }

            // The ten-draw gold price is coloured by the gold balance alone; tokens only swap
            // which root is visible further down.
            _card1CoinTenTouch.text = _commonData.ten_gold_price.ToString();
            if (UserManager.Instance.UserInfo.gold >= _commonData.ten_gold_price)
            {
                _card1CoinTenTouch.color = ColorConst.TextQualityWhite;
            }
            else
            {
                _card1CoinTenTouch.color = ColorConst.LackRed;
            }
            // Fewer than 10 ticket uses select the special variants of the guarantee text. The
            // number shown is ticket_hero_num - 1, so 4 shows 3, and 1 or less switches to the
            // plain text with no count.
            if (_retChKaInfo.ticket_use_num < 10)
            {
                if (_retChKaInfo.ticket_hero_num - 1 > 0)
                {
                    _card2DiamondTimeTitleTouch.text =
                        TextCsv.Load("UI_niudan_bingotime_special", _retChKaInfo.ticket_hero_num - 1);
                }
                else
                {
                    _card2DiamondTimeTitleTouch.text = TextCsv.Load("UI_niudan_bingo_special");
                }
            }
            else
            {
                if (_retChKaInfo.ticket_hero_num - 1 > 0)
                {
                    _card2DiamondTimeTitleTouch.text =
                        TextCsv.Load("UI_niudan_bingotime", _retChKaInfo.ticket_hero_num - 1);
                }
                else
                {
                    _card2DiamondTimeTitleTouch.text = TextCsv.Load("UI_niudan_bingo");
                }
            }
            //钻石第一次抽卡免费展示
            if (_retChKaInfo.ticket_free_num > 0)
            {
                // A free diamond single shows free text in green and a red dot on its price root.
                _card2DiamondOneTouch.text = TextCsv.Load("UI_niudan_fetch_free");
                _card2DiamondOneTouch.color = ColorConst.GreenColor;
                RedDotCreater.Instance.ShowRedDot(_gemTouch1GemRoot, new Vector3(55, 22));
            }
            else
            {
                _card2DiamondOneTouch.text = _commonData.one_gem_price.ToString();
                // Diamond prices are checked against UserInfo.ticket, not gold.
                if (UserManager.Instance.UserInfo.ticket >= _commonData.one_gem_price)
                {
                    _card2DiamondOneTouch.color = ColorConst.TextQualityOrange;
                }
                else
                {
                    _card2DiamondOneTouch.color = ColorConst.LackRed;
                }
                RedDotCreater.Instance.HideRedDot(_gemTouch1GemRoot);
            }

            _card2DiamondTenTouch.text = _commonData.ten_gem_price.ToString();
            if (UserManager.Instance.UserInfo.ticket >= _commonData.ten_gem_price)
            {
                _card2DiamondTenTouch.color = ColorConst.TextQualityOrange;
            }
            else
            {
                _card2DiamondTenTouch.color = ColorConst.LackRed;
            }
            //是否距离英雄还有1个
            if (_retChKaInfo.ticket_hero_num - 1 <= 0)
            {
                // The countdown text gives way to the guaranteed-hero text once ticket_hero_num -
                // 1 is zero or less.
                _diamondOneText.gameObject.SetActive(false);
                _mustGetText.gameObject.SetActive(true);
            }
            else
            {
                _diamondOneText.gameObject.SetActive(true);
                _mustGetText.gameObject.SetActive(false);
            }
            //金币券显示
            if (goldTicket.num >= 10)
            {
                // Gold tokens decide the cost roots: 10 or more shows token costs on both buttons,
                // 1 to 9 on the single only, and none shows gold prices. The single token root
                // still gives way to the gold root while a free gold draw is usable. For example,
                // 4 tokens and no free draw show 4/1 on the single and the gold price on the ten.
                if (_retChKaInfo.gold_sigle_left > 0)
                {
                    // The single token root's red dot follows gold_sigle_left, and the ten token
                    // root's follows gold_left.
                    RedDotCreater.Instance.ShowRedDot(_goldTouch1TicketRoot, new Vector3(55, 22));
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_goldTouch1TicketRoot);
                }

                if (_retChKaInfo.gold_left > 0)
                {
                    RedDotCreater.Instance.ShowRedDot(_goldTouch10TicketRoot, new Vector3(-75, 22));
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_goldTouch10TicketRoot);
                }

                if (_retChKaInfo.gold_free_num <= 0 || _retChKaInfo.gold_cooldown > 0)
                {
                    _goldTouch1TicketRoot.SetActive(true);
                    _godlTouch1TicketText.text = string.Format("{0}/{1}", goldTicket.num, 1);
                    _goldTouch1GoldRoot.SetActive(false);
                }
                else
                {
                    _goldTouch1TicketRoot.SetActive(false);
                    _goldTouch1GoldRoot.SetActive(true);
                }

                _goldTouch10TicketRoot.SetActive(true);
                _godlTouch10TicketText.text = string.Format("{0}/{1}", goldTicket.num, 10);
                _goldTouch10GoldRoot.SetActive(false);
            }
            else if (goldTicket.num >= 1)
            {
                if (_retChKaInfo.gold_sigle_left > 0)
                {
                    RedDotCreater.Instance.ShowRedDot(_goldTouch1TicketRoot, new Vector3(55, 22));
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_goldTouch1TicketRoot);
                }

                RedDotCreater.Instance.HideRedDot(_goldTouch10TicketRoot);

                if (_retChKaInfo.gold_free_num <= 0 || _retChKaInfo.gold_cooldown > 0)
                {
                    _goldTouch1TicketRoot.SetActive(true);
                    _godlTouch1TicketText.text = string.Format("{0}/{1}", goldTicket.num, 1);
                    _goldTouch1GoldRoot.SetActive(false);
                }
                else
                {
                    _goldTouch1TicketRoot.SetActive(false);
                    _goldTouch1GoldRoot.SetActive(true);
                }

                _goldTouch10TicketRoot.SetActive(false);
                _goldTouch10GoldRoot.SetActive(true);
            }
            else
            {
                RedDotCreater.Instance.HideRedDot(_goldTouch1TicketRoot);
                RedDotCreater.Instance.HideRedDot(_goldTouch10TicketRoot);

                _goldTouch1TicketRoot.SetActive(false);
                _goldTouch10TicketRoot.SetActive(false);
                _goldTouch1GoldRoot.SetActive(true);
                _goldTouch10GoldRoot.SetActive(true);
            }
            
            //钻石券显示
            if (gemTicket.num >= 10)
            {
                // Diamond tokens follow the same three tiers, keyed to ticket_free_num instead of
                // the gold cooldown. With 10 or more tokens both half-price offers are hidden.
                if (_retChKaInfo.gem_sigle_left > 0)
                {
                    RedDotCreater.Instance.ShowRedDot(_gemTouch1TicketRoot, new Vector3(55, 22));
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_gemTouch1TicketRoot);
                }

                if (_retChKaInfo.gem_left > 0)
                {
                    RedDotCreater.Instance.ShowRedDot(_gemTouch10TicketRoot, new Vector3(-75, 22));
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_gemTouch10TicketRoot);
                }

                if (_retChKaInfo.ticket_free_num <= 0)
                {
                    _gemTouch1TicketRoot.SetActive(true);
                    _gemTouch1TicketText.text = string.Format("{0}/{1}", gemTicket.num, 1);
                    _gemTouch1GemRoot.SetActive(false);
                }
                else
                {
                    _gemTouch1TicketRoot.SetActive(false);
                    _gemTouch1GemRoot.SetActive(true);
                }

                _gemTouch10TicketRoot.SetActive(true);
                _gemTouch10TicketText.text = string.Format("{0}/{1}", gemTicket.num, 10);
                _gemTouch10GemRoot.SetActive(false);

                _half10Root.SetActive(false);
                _half1Root.SetActive(false);
            }
            else if (gemTicket.num >= 1)
            {
                if (_retChKaInfo.gem_sigle_left > 0)
                {
                    RedDotCreater.Instance.ShowRedDot(_gemTouch1TicketRoot, new Vector3(55, 22));
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_gemTouch1TicketRoot);
                }

                RedDotCreater.Instance.HideRedDot(_gemTouch10TicketRoot);

                if (_retChKaInfo.ticket_free_num <= 0)
                {
                    _gemTouch1TicketRoot.SetActive(true);
                    _gemTouch1TicketText.text = string.Format("{0}/{1}", gemTicket.num, 1);
                    _gemTouch1GemRoot.SetActive(false);
                }
                else
                {
                    _gemTouch1TicketRoot.SetActive(false);
                    _gemTouch1GemRoot.SetActive(true);
                }

                _gemTouch10TicketRoot.SetActive(false);
                _gemTouch10GemRoot.SetActive(true);
                _half1Root.SetActive(false);
                // With 1 to 9 tokens the ten draw can still be half price when ten_gem_flag is
                // false. The plain ten label is hidden; for example, ten_gem_price 300 with
                // first_airtravel_halfprice 0.5 shows 150.
                if (_retChKaInfo.ten_gem_flag == false)
                {
                    _card2DiamondTenTouch.gameObject.SetActive(false);

                    _half10Root.SetActive(true);

                    _goldOldHalfPrice10.text = _commonData.ten_gem_price.ToString();
                    _goldNewHalfPrice10.text =
                        (_commonData.ten_gem_price * _commonData.first_airtravel_halfprice).ToString();
                }
                else
                {
                    _card2DiamondTenTouch.gameObject.SetActive(true);
                    _half10Root.SetActive(false);
                }
            }
            else
            {
                // With no diamond tokens, both the ten and the single draw may switch to half
                // price.
                RedDotCreater.Instance.HideRedDot(_gemTouch1TicketRoot);
                RedDotCreater.Instance.HideRedDot(_gemTouch10TicketRoot);

                _gemTouch1TicketRoot.SetActive(false);
                _gemTouch10TicketRoot.SetActive(false);
                _gemTouch1GemRoot.SetActive(true);
                _gemTouch10GemRoot.SetActive(true);
                if (_retChKaInfo.ten_gem_flag == false)
                {
                    _card2DiamondTenTouch.gameObject.SetActive(false);
                    _half10Root.SetActive(true);
                    _goldOldHalfPrice10.text = _commonData.ten_gem_price.ToString();
                    _goldNewHalfPrice10.text =
                        (_commonData.ten_gem_price * _commonData.first_airtravel_halfprice).ToString();
                }
                else
                {
                    _card2DiamondTenTouch.gameObject.SetActive(true);
                    _half10Root.SetActive(false);
                }

                // The half-price single needs gem_use_num 0 and no free draw. Its red dot appears
                // only when the ticket balance covers the discounted price; a nonzero gem_use_num
                // removes the dot.
                if (_retChKaInfo.gem_use_num == 0)
                {
                    if (_retChKaInfo.ticket_free_num <= 0)
                    {
                        _half1Root.SetActive(true);
                        _card2DiamondOneTouch.gameObject.SetActive(false);

                        _goldOldHalfPrice1.text = _commonData.one_gem_price.ToString();
                        _goldNewHalfPrice1.text =
                            (_commonData.one_gem_price * _commonData.first_airtravel_halfprice).ToString();
                        if (UserManager.Instance.UserInfo.ticket >=
                            _commonData.one_gem_price * _commonData.first_airtravel_halfprice)
                        {
                            RedDotCreater.Instance.ShowRedDot(_gemTouch1GemRoot, new Vector3(55, 22));
                        }
                    }
                    else
                    {
                        _half1Root.SetActive(false);
                    }
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(_gemTouch1GemRoot);
                    _half1Root.SetActive(false);
                }
            }

            // The soul pool's prices, featured prize and award list are built only while the
            // limited activity is open.
            if (OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_limitck))
            {
                _oaData = OperateActivityManager.Instance.GetOAData(DynamicActivityId.DynamicActivity_limitck, true);
                int needTicetNum = StaticData.GetData<CommonObj>(1).roll_card_ship_cost;
                if (UserManager.Instance.UserInfo.ticket >= needTicetNum * 5)
                {
                    Text_card3_soul_num_touch_10.color = ColorConst.TextQualityOrange;
                }
                else
                {
                    Text_card3_soul_num_touch_10.color = ColorConst.LackRed;
                }
                
                // A free limited draw shows free text in green and a red dot; otherwise the single
                // cost is coloured by the ticket balance.
                if(_retChKaInfo.limit_gem_left > 0)
                {
                    RedDotCreater.Instance.ShowRedDot(Panel_card3_soul_touch, new Vector3(55, 22));
                    Text_card3_soul_num_touch.text = TextCsv.Load("UI_niudan_fetch_free");
                    Text_card3_soul_num_touch.color = ColorConst.GreenColor;
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(Panel_card3_soul_touch);
                    Text_card3_soul_num_touch.text = needTicetNum.ToString();
                    if (UserManager.Instance.UserInfo.ticket < needTicetNum)
                    {
                        Text_card3_soul_num_touch.color = ColorConst.LackRed;
                    }
                    else
                    {
                        Text_card3_soul_num_touch.color = ColorConst.TextQualityOrange;
                    }
                }
                // The five-draw label is five times the single cost; for example, 30 gives 150.
                Text_card3_soul_num_touch_10.text = (needTicetNum * 5).ToString();
                if (UserManager.Instance.UserInfo.ticket >= needTicetNum * 5)
                {
                    Text_card3_soul_num_touch_10.color = ColorConst.TextQualityOrange;
                }
                else
                {
                    Text_card3_soul_num_touch_10.color = ColorConst.LackRed;
                }
                List<RollCardSmallDropObj> rollCardSmallDropObjs = StaticData.GetList<RollCardSmallDropObj>();
                // Same bag lookup as RefeshHeroInfo: param1 × 100 + 1, last match wins, and 0 is
                // used when nothing matches.
                int rollCardSmallId = _oaData.specialUnit.param1 * 100 + 1;
                int fall_item_id = 0;
                for (int i = 0; i < rollCardSmallDropObjs.Count; i++)
                {
                    if (rollCardSmallDropObjs[i].small_bag_id == rollCardSmallId)
                    {
                        fall_item_id = rollCardSmallDropObjs[i].drop_item_id;
                    }
                }

                List<int> list = new List<int>();
                var data = StaticData.GetData<ItemObj>(fall_item_id);

                // Reset so a drop without a featured hero leaves both ids at 0 for the soul card
                // panel.
                soulMainHeroId = 0;
                soulMainHeroItemId = 0;
                
                // A type_big 3 drop is the award itself, and its use_result and ID become the
                // featured hero and item.
                if (data.type_big == 3)
                {
                    list.Add(data.ID);
                   soulMainHeroId = data.use_result;
                   soulMainHeroItemId = data.ID;
                }
                else
                {
                    soulMainHeroId = 0;
                    soulMainHeroItemId = 0;
                    // Other drops list their contents in One_more_list as '$'-separated entries
                    // whose first '%' field is an item id; for example, "11%2$12%5" yields [11,
                    // 12]. Each entry must start with an integer, because int.Parse throws
                    // otherwise.
                    string[] oneMoreList = data.One_more_list.Split('$');
                    foreach (var one in oneMoreList)
                    {
                        string[] oneMoke = one.Split('%');
                        int id = int.Parse(oneMoke[0]);
                        list.Add(id);
                    }
                }
                
                // _sam is replaced on each refresh, so the award preview matches the current
                // activity data.
                _sam = new UIDrawCardSoulAwardViewModel();
                _sam.AwardList = list;
            }
        });
    }

    private void UpdateCoinCd()
    {
        // The tick shows the value and then decrements it. A cooldown of 3 shows 3, 2 and 1 on
        // three ticks; the fourth tick sees 0, restores the free or paid label and stops the
        // timer.
        if (_retChKaInfo.gold_cooldown <= 0)
        {
            if (_retChKaInfo.gold_free_num > 0)
            {
                _card1TimeTitleTouch1.text = TextCsv.Load("UI_niudan_freetime", _retChKaInfo.gold_free_num, _commonData.gold_free_num);
                _card1CoinOneTouch.text = TextCsv.Load("UI_niudan_free");
                _card1CoinOneTouch.color = ColorConst.GreenColor;
                RedDotCreater.Instance.ShowRedDot(_goldTouch1GoldRoot, new Vector3(55, 22));
            }
            else
            {
                _card1CoinOneTouch.text = _commonData.one_gold_price.ToString();
                if (UserManager.Instance.UserInfo.gold >= _commonData.one_gold_price)
                {
                    _card1CoinOneTouch.color = ColorConst.TextQualityWhite;
                }
                else
                {
                    _card1CoinOneTouch.color = ColorConst.LackRed;
                }
            }

            // Forces the cooldown to exactly 0 so later checks of gold_cooldown > 0 read it as
            // finished.
            _retChKaInfo.gold_cooldown = 0;
            // With no free draws left, the single button falls back to the token root if the bag
            // holds a gold token, and to the gold price root otherwise.
            if (_retChKaInfo.gold_free_num <= 0)
            {
                ItemData data = BagManager.Instance.GetItemDataByTid(_commonData.gold_token_id);
                if (data.num >= 1)
                {
                    _goldTouch1TicketRoot.SetActive(true);
                    _goldTouch1GoldRoot.SetActive(false);
                }
                else
                {
                    _goldTouch1TicketRoot.SetActive(false);
                    _goldTouch1GoldRoot.SetActive(true);
                }
            }
            else
            {
                _goldTouch1TicketRoot.SetActive(false);
                _goldTouch1GoldRoot.SetActive(true);
            }
            // Tells the main view to recheck its supply red dot now that the gold cooldown has
            // ended.
            SimpleEvent se = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            se.data = new object[] { MainViewRedDotType.SupplyRedDot };
            EventBus.Instance.Dispatch(se);
            TimerManager.Instance.UnRegister(UpdateCoinCd);
            return;
        }

        _card1TimeTitleTouch1.text = TimeUtils.SecondsToHHMMSS(_retChKaInfo.gold_cooldown);
        _retChKaInfo.gold_cooldown -= 1;	
    }

    private void UpdateMainPriceColor(SimpleEvent se)
    {
        // Recolours the prices without rebuilding any label text. It runs only while the drawCard
        // module reports State 1 and view data has arrived.
        if (ModuleVoAssemble.drawCard.State == 1 && _retChKaInfo != null)
        {
            if (_retChKaInfo.gold_free_num <= 0 || _retChKaInfo.gold_cooldown > 0)
            {
                if (UserManager.Instance.UserInfo.gold >= _commonData.one_gold_price)
                {
                    _card1CoinOneTouch.color = ColorConst.TextQualityWhite;
                }
                else
                {
                    _card1CoinOneTouch.color = ColorConst.LackRed;
                }
            }
            else
            {
                _card1CoinOneTouch.color = ColorConst.GreenColor;
            }

            if (UserManager.Instance.UserInfo.gold >= _commonData.ten_gold_price)
            {
                _card1CoinTenTouch.color = ColorConst.TextQualityWhite;
            }
            else
            {
                _card1CoinTenTouch.color = ColorConst.LackRed;
            }

            // A free diamond single keeps its green colour whatever the balance.
            if (_retChKaInfo.ticket_free_num > 0)
            {
                _card2DiamondOneTouch.color = ColorConst.GreenColor;
            }
            else if (UserManager.Instance.UserInfo.ticket >= _commonData.one_gem_price)
            {
                _card2DiamondOneTouch.color = ColorConst.TextQualityOrange;
            }
            else
            {
                _card2DiamondOneTouch.color = ColorConst.LackRed;
            }

            if (UserManager.Instance.UserInfo.ticket >= _commonData.ten_gem_price)
            {
                _card2DiamondTenTouch.color = ColorConst.TextQualityOrange;
            }
            else
            {
                _card2DiamondTenTouch.color = ColorConst.LackRed;
            }
        }
    }

    public override void Close()
    {
        // Result objects are destroyed before the draw scene's map is released and the base view
        // closes.
        Dispose();
        DrawCardDataManager.Instance.DisposeMap(true);
        _isFirstEnter = true;
        base.Close();
    }

    /// <summary>
    /// 抽卡成功后更新免费次数和冷却
    /// </summary>
    private void UpdateMainViewData()
    {
        // Copies the draw into the local counters. For a gold single with 2 free and no cooldown,
        // free becomes 2 − 1 item = 1 and the cooldown restarts at gold_free_time; reaching 0
        // clears the cooldown so no timer shows. A paid gold single changes nothing. A diamond
        // single lowers ticket_free_num by 1 while it is above 0; other kinds are untouched.
        switch ((DrawCardType) _curType)
        {
            case DrawCardType.GOLDONE:
                if (_retChKaInfo.gold_free_num > 0 && _retChKaInfo.gold_cooldown <= 0)
                {
                    _retChKaInfo.gold_free_num -= _result.items.Count;
                    _retChKaInfo.gold_cooldown = _commonData.gold_free_time;
                }

                if (_retChKaInfo.gold_free_num == 0)
                {
                    _retChKaInfo.gold_cooldown = 0;
                }
                break;
            case DrawCardType.DIAONE:
                if (_retChKaInfo.ticket_free_num > 0)
                {
                    _retChKaInfo.ticket_free_num -= 1;
                }
                break;
        }
    }

    private void IntiData()
    {
        // Rebuilds the shuffle list before each spin.
        MakeShowHeroList();
    }

    /// <summary>
    /// 随机选出展示的英雄卡图
    /// </summary>
    private void MakeShowHeroList()
    {
        List<RollCardUiObj> rollCardList = StaticData.GetList<RollCardUiObj>();
        _showHeroHeadList.Clear();
        // Draws indices in 0..Count−1 and keeps distinct rows from 1 to Count−3, so row 0 and the
        // last two rows are never picked at random. With 16 rows, for example, indices 1 to 13
        // qualify. Five such rows are collected.
        while (_showHeroHeadList.Count < 5)
        {
            int sub = (int) Math.Floor(UnityEngine.Random.value * rollCardList.Count);
            if (sub > 0 && sub < rollCardList.Count)
            {
                RollCardUiObj rollCard = rollCardList[sub];
                if (!_showHeroHeadList.Contains(rollCard) && sub < rollCardList.Count - 2)
                {
                    _showHeroHeadList.Add(rollCard);
                }
            }
        }

        // Appending the last row as the sixth entry makes randomMax - 1 in RandomAnim point at it.
        _showHeroHeadList.Add(rollCardList[rollCardList.Count - 1]);
    }

    private List<int> DeleteRepeatNum(List<int> list)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i < list.Count; i++)
        {
            if (!table.ContainsKey(list[i]))
            {
                table[list[i]] = 1;
            }
            else
            {
                list.RemoveAt(i);
                i--;
            }
        }

        table.Clear();
        return list;
    }
    
    private void AgainDrawCard(GameObject go)
    {
        // _isAgain shortens the reveal interval in ShowResult from 0.1 s to 0.05 s;
        // DrawCardSuccess and SoulDrawCardSuccess set it back to false.
        _isAgain = true;
        RequsetDrawCard(_curType);
    }
    
    /// <summary>
    /// Rebuilds the result screen's repeat-draw cost whenever resources change, using the same
    /// layout rules as InitRandomView but reading the cached goldTicket and gemTicket.
    /// </summary>
    private void UpdatePrice(SimpleEvent se)
    {
        if (_curType == 0)
        {
            _drawOnePanel.SetActive(true);
            _drawTenPanel.SetActive(false);
            _againOneBtn.SetActive(true);
            _againTenBtn.SetActive(false);
            _coinPricePanel.SetActive(true);
            _diamondPricePanel.SetActive(false);
            _coinPrice.text = _commonData.one_gold_price.ToString();
            if (UserManager.Instance.UserInfo.gold >= _commonData.one_gold_price)
            {
                _coinPrice.color = ColorConst.TextQualityWhite;
            }
            else
            {
                _coinPrice.color = ColorConst.LackRed;
            }

            // A token covers the repeat when the count reaches the draw size, 1 here and 10 for
            // the ten draw; the token root then replaces the gold price.
            if (goldTicket != null && goldTicket.num >= 1)
            {
                _goldTicketRoot.SetActive(true);
                _coinPricePanel.SetActive(false);
                _goldTicketNum.text = string.Format("{0}/{1}", goldTicket.num, 1);
            }
            else
            {
                _goldTicketRoot.SetActive(false);
                _coinPricePanel.SetActive(true);
            }
        }
        else if (_curType == 1)
        {
            _drawOnePanel.SetActive(false);
            _drawTenPanel.SetActive(true);
            _againOneBtn.SetActive(false);
            _againTenBtn.SetActive(true);
            _coinPricePanel.SetActive(true);
            _diamondPricePanel.SetActive(false);
            _coinPrice.text = _commonData.ten_gold_price.ToString();
            if (UserManager.Instance.UserInfo.gold >= _commonData.ten_gold_price)
            {
                _coinPrice.color = ColorConst.TextQualityWhite;
            }
            else
            {
                _coinPrice.color = ColorConst.LackRed;
            }

            if (goldTicket != null && goldTicket.num >= 10)
            {
                _goldTicketRoot.SetActive(true);
                _coinPricePanel.SetActive(false);
                _goldTicketNum.text = string.Format("{0}/{1}", goldTicket.num, 10);
            }
            else
            {
                _goldTicketRoot.SetActive(false);
                _coinPricePanel.SetActive(true);
            }
        }
        else if (_curType == 2)
        {
            _drawOnePanel.SetActive(true);
            _drawTenPanel.SetActive(false);
            _againOneBtn.SetActive(true);
            _againTenBtn.SetActive(false);
            _coinPricePanel.SetActive(false);
            _diamondPricePanel.SetActive(true);
            _diamondPrice.text = _commonData.one_gem_price.ToString();
            if (UserManager.Instance.UserInfo.ticket >= _commonData.one_gem_price)
            {
                _diamondPrice.color = ColorConst.TextQualityOrange;
            }
            else
            {
                _diamondPrice.color = ColorConst.LackRed;
            }

            if (gemTicket != null && gemTicket.num >= 1)
            {
                _halfRoot.SetActive(false);
                _gemTicketRoot.SetActive(true);
                _diamondPricePanel.SetActive(false);
                _gemTicketNum.text = string.Format("{0}/{1}", gemTicket.num, 1);
            }
            else
            {
                _gemTicketRoot.SetActive(false);
                // The half-price single shows only after a result with gem_use_num 0; before any
                // result exists, the regular price panel shows.
                if (_result != null && _result.gem_use_num == 0)
                {
                    _diamondPricePanel.SetActive(false);
                    _halfRoot.SetActive(true);
                    _oldPriceText.text = _commonData.one_gem_price.ToString();
                    _newPriceText.text =
                        (_commonData.one_gem_price * _commonData.first_airtravel_halfprice).ToString();
                }
                else
                {
                    _halfRoot.SetActive(false);
                    _diamondPricePanel.SetActive(true);
                }
            }
        }
        else if (_curType == 3)
        {
            _drawOnePanel.SetActive(false);
            _drawTenPanel.SetActive(true);
            _againOneBtn.SetActive(false);
            _againTenBtn.SetActive(true);
            _coinPricePanel.SetActive(false);
            _diamondPricePanel.SetActive(true);
            _diamondPrice.text = _commonData.ten_gem_price.ToString();
            if (UserManager.Instance.UserInfo.ticket >= _commonData.ten_gem_price)
            {
                _diamondPrice.color = ColorConst.TextQualityOrange;
            }
            else
            {
                _diamondPrice.color = ColorConst.LackRed;
            }

            if (gemTicket != null && gemTicket.num >= 10)
            {
                _halfRoot.SetActive(false);
                _gemTicketRoot.SetActive(true);
                _diamondPricePanel.SetActive(false);
                _gemTicketNum.text = string.Format("{0}/{1}", gemTicket.num, 10);
            }
            else
            {
                _gemTicketRoot.SetActive(false);
                // The half-price ten shows only after a result whose ten_gem_flag is false.
                if (_result != null && _result.ten_gem_flag == false)
                {
                    _diamondPricePanel.SetActive(false);
                    _halfRoot.SetActive(true);
                    _oldPriceText.text = _commonData.ten_gem_price.ToString();
                    _newPriceText.text =
                        (_commonData.ten_gem_price * _commonData.first_airtravel_halfprice).ToString();
                }
                else
                {
                    _diamondPricePanel.SetActive(true);
                    _halfRoot.SetActive(false);
                }
            }
        }
    }
    #region 进入抽卡页面
    /// <summary>
    /// 初始化界面的数据
    /// </summary>
    private void InitRandomView()
    {
        CommonObj data1 = StaticData.GetData<CommonObj>(1);
        // Token counts are read straight from the bag here rather than from goldTicket and
        // gemTicket.
        ItemData data2 = BagManager.Instance.GetItemDataByTid(_commonData.gold_token_id);
        ItemData data3 = BagManager.Instance.GetItemDataByTid(_commonData.gem_token_id);
        _gemTicketRoot.SetActive(false);
        _goldTicketRoot.SetActive(false);

        //如果单个
        if (_result.items.Count == 1)
        {
            // One item uses the single slot and several use the ten-slot grid; an empty item list
            // leaves both panels unchanged.
            _drawOnePanel.SetActive(true);
            _drawTenPanel.SetActive(false);
        }
        //1组
        else if (_result.items.Count > 1)
        {
            _drawOnePanel.SetActive(false);
            _drawTenPanel.SetActive(true);
        }

        //金币1次
        if (_curType == 0)
        {
            _againOneBtn.SetActive(true);
            _againTenBtn.SetActive(false);
            _coinPricePanel.SetActive(true);
            _diamondPricePanel.SetActive(false);
            _coinPrice.text = _commonData.one_gold_price.ToString();
            if (UserManager.Instance.UserInfo.gold >= _commonData.one_gold_price)
            {
                _coinPrice.color = ColorConst.TextQualityWhite;
            }
            else
            {
                _coinPrice.color = ColorConst.LackRed;
            }
            ItemObj data = StaticData.GetData<ItemObj>(data1.gold_price_item);
            // The balance tip names the gold price item taken from config.
            _oneTip.text = TextCsv.Load("UI_niudan_balance1", TextCsv.Load(data.item_name));
            // One gold token covers a single repeat, so the token root replaces the coin price;
            // for example, 3 tokens show 3/1.
            if (data2.num >= 1)
            {
                _goldTicketRoot.SetActive(true);
                _coinPricePanel.SetActive(false);
                _goldTicketNum.text = string.Format("{0}/{1}", data2.num, 1);
            }
            else
            {
                _goldTicketRoot.SetActive(false);
                _coinPricePanel.SetActive(true);
            }

            _halfRoot.SetActive(false);
        }
        //金币10次
        else if (_curType == 1)
        {
            _drawOnePanel.SetActive(false);
            _drawTenPanel.SetActive(true);
            _againOneBtn.SetActive(false);
            _againTenBtn.SetActive(true);
            _coinPricePanel.SetActive(true);
            _diamondPricePanel.SetActive(false);
            _coinPrice.text = _commonData.ten_gold_price.ToString();
            if (UserManager.Instance.UserInfo.gold >= _commonData.ten_gold_price)
            {
                _coinPrice.color = ColorConst.TextQualityWhite;
            }
            else
            {
                _coinPrice.color = ColorConst.LackRed;
            }
            ItemObj data = StaticData.GetData<ItemObj>(data1.gold_price_item);
            _tenTip.text = TextCsv.Load("UI_niudan_balance1", TextCsv.Load(data.item_name));
            // Ten tokens are needed before the ten repeat shows token cost; 9 tokens still show
            // the gold price.
            if (data2.num >= 10)
            {
                _goldTicketRoot.SetActive(true);
                _coinPricePanel.SetActive(false);
                _goldTicketNum.text = string.Format("{0}/{1}", data2.num, 10);
            }
            else
            {
                _goldTicketRoot.SetActive(false);
                _coinPricePanel.SetActive(true);
            }

            _halfRoot.SetActive(false);
        }
        //钻石1次
        else if (_curType == 2)
        {
            _againOneBtn.SetActive(true);
            _againTenBtn.SetActive(false);
            _coinPricePanel.SetActive(false);
            _diamondPricePanel.SetActive(true);
            _diamondPrice.text = _commonData.one_gem_price.ToString();
            if (UserManager.Instance.UserInfo.ticket >= _commonData.one_gem_price)
            {
                _diamondPrice.color = ColorConst.TextQualityOrange;
            }
            else
            {
                _diamondPrice.color = ColorConst.LackRed;
            }
            ItemObj data = StaticData.GetData<ItemObj>(data1.gem_price_item);
            _oneTip.text = TextCsv.Load("UI_niudan_balance2", TextCsv.Load(data.item_name));
            if (data3.num >= 1)
            {
                _halfRoot.SetActive(false);
                _gemTicketRoot.SetActive(true);
                _diamondPricePanel.SetActive(false);
                _gemTicketNum.text = string.Format("{0}/{1}", data3.num, 1);
            }
            else
            {
                _gemTicketRoot.SetActive(false);
                // Without a token, the half-price single appears when the result reports
                // gem_use_num 0.
                if (_result.gem_use_num == 0)
                {
                    _diamondPricePanel.SetActive(false);
                    _halfRoot.SetActive(true);
                    _oldPriceText.text = _commonData.one_gem_price.ToString();
                    _newPriceText.text =
                        (_commonData.one_gem_price * _commonData.first_airtravel_halfprice).ToString();
                }
                else
                {
                    _halfRoot.SetActive(false);
                    _diamondPricePanel.SetActive(true);
                }
            }
        }
        else if (_curType == 3)
        {
            _againOneBtn.SetActive(false);
            _againTenBtn.SetActive(true);
            _coinPricePanel.SetActive(false);
            _diamondPricePanel.SetActive(true);
            _diamondPrice.text = _commonData.ten_gem_price.ToString();
            if (UserManager.Instance.UserInfo.ticket >= _commonData.ten_gem_price)
            {
                _diamondPrice.color = ColorConst.TextQualityOrange;
            }
            else
            {
                _diamondPrice.color = ColorConst.LackRed;
            }
            ItemObj data = StaticData.GetData<ItemObj>(data1.gem_price_item);
            _tenTip.text = TextCsv.Load("UI_niudan_balance2", TextCsv.Load(data.item_name));
            if (data3.num >= 10)
            {
                _halfRoot.SetActive(false);
                _gemTicketRoot.SetActive(true);
                _diamondPricePanel.SetActive(false);
                _gemTicketNum.text = string.Format("{0}/{1}", data3.num, 10);
            }
            else
            {
                _gemTicketRoot.SetActive(false);
                // Without ten tokens, the half-price ten appears when the result reports
                // ten_gem_flag false.
                if (_result.ten_gem_flag == false)
                {
                    _diamondPricePanel.SetActive(false);
                    _halfRoot.SetActive(true);
                    _oldPriceText.text = _commonData.ten_gem_price.ToString();
                    _newPriceText.text =
                        (_commonData.ten_gem_price * _commonData.first_airtravel_halfprice).ToString();
                }
                else
                {
                    _diamondPricePanel.SetActive(true);
                    _halfRoot.SetActive(false);
                }
            }
        }

        // Hides the Text_goods label in every grid slot and in the single slot before the reveal.
        for (int i = 0; i < _drawTenRootList.Count; i++)
        {
            var go = PublicTools.FindChild(_drawTenRootList[i], "Text_goods");
            go.SetActive(false);
        }

        var tempGo = PublicTools.FindChild(_drwaOneRoot, "Text_goods");
        tempGo.SetActive(false);
        // Switches back to the pool screen so the spin is visible, then starts RandomAnim, which
        // leads on to ShowResult.
        _randomRoot.SetActive(true);
        _drawCardShowPanel.SetActive(false);
        DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);
        _selectEffect.SetActive(false);
        eff_kuang_01.SetActive(false);
        _heroBg.SetActive(true);
        StartCoroutineManager.Start(RandomAnim());
    }
    
    /// <summary>
    /// 随机显示
    /// </summary>
    /// <returns></returns>
    private IEnumerator RandomAnim()
    {
        // Runs _randomNum steps (20) at 0.05 s each, about one second in total, highlighting a
        // random entry each step, the last entry included. The spin then settles on the final
        // entry, the row MakeShowHeroList appended.
        int randomnum = _randomNum;
        int index = 0;
        int randomMax = _showHeroHeadList.Count;

        while (randomnum > 0)
        {
            index = UnityEngine.Random.Range(0, randomMax);
            //执行随机卡图和特效的排列
            ShowHeroBigImage(index);
            randomnum = randomnum - 1;
            yield return Yielders.WaitForSeconds(0.05f);
        }

        ShowHeroBigImage(randomMax - 1);

        // effectCall hides the spin effects and continues. Soul kinds open the soul card panel
        // with _soulResult and the featured ids; other kinds start ShowResult.
        System.Action effectCall = () =>
        {
            foreach (var go in _effectList)
            {
                go.SetActive(false);
            }

            _selectEffect.SetActive(false);
            eff_kuang_01.SetActive(false);

            if (_curType == (int) DrawCardType.HEROSOULONE || _curType == (int)DrawCardType.HEROSOULTEN)
            {
                UISoulCardViewModel model = new UISoulCardViewModel();
                model.SoulMainHeroId = soulMainHeroId;
                model.SoulMainHeroItemId = soulMainHeroItemId;
                model.DrawType = _curType;
                model.Result = _soulResult;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.soulCard, model);
            }
            else
            {
                StartCoroutineManager.Start(ShowResult());
            }
        };

        var signss = 0;
        if (_curType == (int)DrawCardType.GOLDONE || _curType == (int)DrawCardType.GOLDTEN)
        {
            foreach (var chkaItem in _result.items)
            {
                ItemObj staticItem = StaticData.GetData<ItemObj>(chkaItem.itemid);
                if (staticItem.item_frame > signss)
                {
                    signss = staticItem.item_frame;
                }
            }

            signss = signss - 2;
        }
        else if (_curType == (int)DrawCardType.DIAONE || _curType == (int)DrawCardType.DIATEN)
        {
            bool hasHero = false;
            foreach (var chkaItem in _result.items)
            {
                if(chkaItem.heroid > 0 && hasHero == false)
                {
                    hasHero = true;
                    signss = 0;
                }
                if (hasHero)
                {
                    if(chkaItem.heroid >0)
                    {
                        HeroObj staticItem = StaticData.GetData<HeroObj>(chkaItem.heroid);
                        int color = (staticItem.aptitude_color / 10) % 10;
                        if ( color > signss)
                        {
                            signss = color;
                        }
                    }
                }
                else
                {
                    ItemObj staticItem = StaticData.GetData<ItemObj>(chkaItem.itemid);
                    if (staticItem.item_frame > signss)
                    {
                        signss = staticItem.item_frame;
                    }
                }
            }

            if (hasHero)
            {
                signss = signss - 1;
            }
            else
            {
                signss = signss - 2;
            }
        }
        else if (_curType == (int)DrawCardType.HEROSOULONE)
        {
            bool hasHero = false;
            foreach (var lr in _soulResult.items)
            {
                foreach (var chkaItem in lr.items)
                {
                    if(chkaItem.heroid > 0 && hasHero == false)
                    {
                        hasHero = true;
                        signss = 0;
                    }
                    if (hasHero && chkaItem.heroid > 0)
                    {
                        
                        HeroObj staticItem = StaticData.GetData<HeroObj>(chkaItem.heroid);
                        int color = (staticItem.aptitude_color / 10) % 10;
                        if ( color > signss)
                        {
                            signss = color;
                        }
                    }
                    else
                    {
                        ItemObj staticItem = StaticData.GetData<ItemObj>(chkaItem.itemid);
                        if (staticItem.item_frame > signss)
                        {
                            signss = staticItem.item_frame;
                        }
                    }
                }
            }

            if (hasHero)
            {
                signss = signss - 1;
            }
            else
            {
                signss = signss - 2;
            }
        }

        // The follow-up starts right after the final frame is set, with no extra wait.
        effectCall();
    }


    /// <summary>
    /// 显示大图和特效
    /// </summary>
    /// <param name="index"></param>
    private void ShowHeroBigImage(int index)
    {
        // Only rows with ID below 17 move the highlight, to the cached slot ID − 1, and IDs below
        // 9 mirror it with an x scale of −1. For example, ID 5 goes to index 4 mirrored, and ID 12
        // to index 11 unmirrored.
        var rn = _showHeroHeadList[index];
        if (rn.ID < 17)
        {
            _selectEffect.transform.localPosition = _cardPos2List[rn.ID-1];
            if (rn.ID < 9)
            {
                _selectEffect.transform.localScale = new Vector3(-1f, 1, 1);
            }
            else
            {
                _selectEffect.transform.localScale = Vector3.one;
            }
        }

        SoundPlay.Instance.PlayEffectByID(4);
        // The portrait stays hidden until its texture loads. The callback reshows it only when a
        // sprite is present, then resizes it to native size.
        _heroBg.SetActive(false);
        int showid = 1000000;

        if (_model.type == 0)
        {
            showid = rn.gold_id;
        }
        else if (_model.type == 1)
        {
            showid = rn.diamonds_id;
        }
        else if (_model.type == 2)
        {
            showid = rn.soulbox_id;
        }
        
        // Loads card_detail_<id> from the card hero path; for example, id 1203 loads
        // card_detail_1203.
        TextureUtil.SetImageWithPng(_heroBg, "card_detail_" + showid,
            GameUIPath.CardHero, () =>
            {
                Image heroImgDaTu = _heroBg.GetComponent<Image>();
                if (heroImgDaTu.sprite != null)
                {
                    heroImgDaTu.gameObject.SetActive(true);
                }
                heroImgDaTu.SetNativeSize();

                // The id 1000000 swaps the moving highlight for the static eff_kuang_01 frame.
                if (showid == 1000000)
                {
                    _selectEffect.SetActive(false);
                    eff_kuang_01.SetActive(true);
                }
                else
                {
                    eff_kuang_01.SetActive(false);
                    if (!_selectEffect.activeSelf)
                    {
                        _selectEffect.SetActive(true);
                    }
                }
                
            });
    }

    /// <summary>
    /// 展示获得物品的效果
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowResult()
    {
        // A repeat draw reveals items twice as fast, 0.05 s instead of 0.1 s per step.
        float waitTime = _isAgain ? 0.05f : 0.1f;
        _randomRoot.SetActive(false);
        S_Flicker_open.SetActive(false);
        _drawCardShowPanel.SetActive(true);
        DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(false);
        _btnRoot.SetActive(false);
        GameObject go = null;
        GameObject root = null;
        
        // Result-screen buttons stay disabled until the last item finishes animating.
        _confrimEventListener.enabled = false;
        _oneEventListener.enabled = false;
        _tenEventListener.enabled = false;

        // Only the first items.Count grid slots are active; for example, 10 items enable all ten
        // slots.
        for (int i = 0; i < _drawTenRootList.Count; i++)
        {
            if (i < _result.items.Count)
            {
                _drawTenRootList[i].SetActive(true);
            }
            else
            {
                _drawTenRootList[i].SetActive(false);
            }
        }

        for (int i = 0; i < _result.items.Count; i++)
        {
            yield return Yielders.WaitForSeconds(waitTime);
            // Flag 0 items are goods shown with UIItemHead. A hero id above 0 adds the hero effect
            // and hides the slot (alpha 0) until the item animation completes.
            if (_result.items[i].flag == 0)
            {
                go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                if (_result.items.Count > 1)
                {
                    root = _drawTenRootList[i];
                    go.transform.SetParent(_drawTenRootList[i].transform, false);
                    if (_result.items[i].heroid > 0)
                    {
                        AddHeroEffect(_drawTenRootList[i].transform);
                        _drawTenRootList[i].GetComponent<CanvasGroup>().alpha = 0;
                    }
                }
                else
                {
                    root = _drwaOneRoot;
                    go.transform.SetParent(_drwaOneRoot.transform, false);
                    
                    if (_result.items[i].heroid > 0)
                    {
                        AddHeroEffect(_drwaOneRoot.transform);
                        _drwaOneRoot.GetComponent<CanvasGroup>().alpha = 0;
                    }
                }
                
                SoundPlay.Instance.PlayEffectByID(113);
                var item = go.AddComponent<UIItemHead>();
                ItemData data = new ItemData(_result.items[i].itemid, _result.items[i].num);
                item.SetItemInfo(data, _result.items[i].heroid,true,true,true);
                // Waits for each item's own animation before moving on, so the items appear one
                // after another.
                yield return StartCoroutineManager.Start(item.ItemAnim(waitTime));
                root.GetComponent<CanvasGroup>().alpha = 1;
            }
            else if (_result.items[i].flag == 1)
            {
                // Flag 1 items are shown as hero heads using the default fashion looked up from
                // itemid, and each of them gets the hero effect.
                go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab");
                if (_result.items.Count > 1)
                {
                    root = _drawTenRootList[i];
                    go.transform.SetParent(_drawTenRootList[i].transform, false);
                    AddHeroEffect(_drawTenRootList[i].transform);
                    _drawTenRootList[i].GetComponent<CanvasGroup>().alpha = 0;
                }
                else
                {
                    root = _drwaOneRoot;
                    go.transform.SetParent(_drwaOneRoot.transform, false);
                    AddHeroEffect(_drwaOneRoot.transform);
                    _drwaOneRoot.GetComponent<CanvasGroup>().alpha = 0;
                }

                SoundPlay.Instance.PlayEffectByID(113);
                var item = go.AddComponent<UIHeroHead>();
                FashionData fashionData = FashionTools.GetHeroDefaultFashionFromConfig(_result.items[i].itemid);
                item.SetData(fashionData, -1, -1, false);
                root.GetComponent<CanvasGroup>().alpha = 0;
                yield return StartCoroutineManager.Start(item.ItemAnim(waitTime));
                root.GetComponent<CanvasGroup>().alpha = 1;
            }

            GameObject target = go;
            // The claim effect loads asynchronously. If the randomCard module's state is 0 by
            // then, the effect is destroyed instead of attached.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ty_gezi_lingqu.prefab",
                effectObj =>
                {
                    if (ModuleVoAssemble.randomCard.State == 0)
                    {
                        GameObject.Destroy(effectObj);
                        return;
                    }

                    effectObj.transform.SetParent(target.transform, false);
                });
            
            // Tracked so that Dispose can destroy it before the next reveal or on close.
            _headItemList.Add(go);
        }
        
        // The confirm and repeat buttons come back only after the whole reveal.
        _confrimEventListener.enabled = true;
        _oneEventListener.enabled = true;
        _tenEventListener.enabled = true;
        _btnRoot.SetActive(true);
    }

    private void AddHeroEffect(Transform root)
    {
        // Expects an EffectRoot child under the slot. The spawned effect is kept in _effectHero so
        // Dispose can destroy it.
        var item = PublicTools.FindChild(root.gameObject, "EffectRoot");
        var result = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_danka_02.prefab");
        result.transform.SetParent(item.transform, false);
        _effectHero.Add(result);
    }
    #endregion

    /// <summary>
    /// esc
    /// </summary>
    public override void Back()
    {
        // Back is ignored while _canBack is false, which is while a draw holds input disabled.
        if(_canBack)
        {
            base.Back();
            // After the base handling it resets the view in the same way as the confirm button.
            ClosePanel(null);
        }
    }
    
    public void ClosePanel(GameObject go)
    {
        // Serves the confirm button and Back. It clears the result screen, shows the pool screen
        // and runs RefreshUI, which re-enables input and reloads button data.
        Dispose();
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        _drawCardShowPanel.SetActive(false);
        DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);
        _randomRoot.SetActive(true);
        RefreshUI();
    }
    
    private void RequsetDrawCard(int typeId)
    {
        // Only the four gold and diamond kinds are repeated; soul kinds send nothing here.
        switch (typeId)
        {
            case (int) DrawCardType.GOLDONE:
                DrawCardDataManager.Instance.CoinDrawCardOne(AgainDrawCardSuccess);
                break;
            case (int) DrawCardType.GOLDTEN:
                DrawCardDataManager.Instance.CoinDrawCardTen(AgainDrawCardSuccess);
                break;
            case (int) DrawCardType.DIAONE:
                DrawCardDataManager.Instance.DiamondDrawCardOne(AgainDrawCardSuccess, null);
                break;
            case (int) DrawCardType.DIATEN:
                DrawCardDataManager.Instance.DiamondDrawCardTen(AgainDrawCardSuccess, null);
                break;
        }
    }
    
    private void AgainDrawCardSuccess(MsgPb.RetChka result)
    {
        // Dispose removes the previous result's objects before InitRandomView and the next
        // ShowResult spawn new ones. _isAgain stays true, so the faster reveal applies.
        if (result.retcode == 0)
        {
            UpdateMainViewData();
            _result = result;
            _isFirstEnter = false;
            InitBtn();
            Dispose();
            IntiData();
            InitRandomView();
        }
        else if (result.retcode == 1)
        {
            // The failure codes are handled the same way as in DrawCardSuccess.
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JAddGold);
        }
        else if (result.retcode == 2)
        {
            AlertPup.Instance().AlertOfTextID("Tips_clone_19");
        }
        else if (result.retcode == 3)
        {
            AlertPup.Instance().AlertOfTextID("UI_niudan_gold_tips1");
        }
    }

    private void GetHeroHeadPos2()
    {
        // Fills the list only once; the count check stops repeated calls from appending
        // duplicates.
        if (_cardPos2List.Count <= 0)
        {
            for (int i = 0; i < _cardHead.Count; ++i)
            {
                _cardPos2List.Add(_cardHead[i].transform.localPosition);
            }
        }
    }

    private void Dispose()
    {
        // Undoes what ShowResult and AddHeroEffect spawned, so it must run before a new reveal. It
        // is called from Close, ClosePanel and AgainDrawCardSuccess.
        for (int i = 0; i < _headItemList.Count; i++)
        {
            GameObject.Destroy(_headItemList[i]);
        }

        _headItemList.Clear();
        
        for (int i = 0; i < _drawTenRootList.Count; i++)
        {
            var go = PublicTools.FindChild(_drawTenRootList[i], "Text_goods");
            go.SetActive(false);
        }
        
        var tempGo = PublicTools.FindChild(_drwaOneRoot, "Text_goods");
        tempGo.SetActive(false);

        _drawCardShowPanel.SetActive(false);
        DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);
        // Clearing the sprite means the next ShowHeroBigImage callback keeps the portrait hidden
        // unless a new sprite arrives.
        _heroBg.GetComponent<UnityEngine.UI.Image>().sprite = null;
        for (int i = 0; i < _effectHero.Count; i++)
        {
            GameObject.Destroy(_effectHero[i]);
        }

        _effectHero.Clear();
        BigImageManager.Instance.Dispose();
    }
}
