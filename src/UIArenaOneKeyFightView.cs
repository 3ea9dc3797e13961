/*
 * Previews the cost of a five-fight arena sweep. When the panel opens, it reads the arena state
 * and the ticket count and works out how many extra challenges and cooldown clears must be bought.
 * It then sums their diamond prices from the challenge-times table and writes three tip texts.
 * Open runs InitData and then InitView before the base open, so the numbers are current each time
 * the panel is shown. Both button handlers are empty.
 */
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.modules;
using game.modules.arena;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 自动竞技场扫荡详情
/// </summary>
public class UIArenaOneKeyFightView : jalvonia.game.common.ui.ViewBase {
	private MsgPb.RetAreaList _mainData;                    // 竞技场数据
	[UIChild("btn_tz")]
	private GameObject _fightBtn;                           // 挑战Btn
	[UIChild("Btn_close")]
	private GameObject _closeBtn;                           // 关闭Btn

	[UIChild("Text_cs")]
	private Text _tip1;										// 次数不足提示
	[UIChild("Text_cd")]
	private Text _tip2;	                                    // 冷却时间不足提示
	[UIChild("Text_total")]
	private Text _tip3;										// 总消耗钻石

	private int needBuyNum;                                 // 次数不足需要购买的次数
	private int needBuyClearCdNum;                          // 冷却时间不足需要购买的次数
	/// <summary>
	/// Loaded once in Awake. InitData indexes this list by position, so the order and length of the
	/// table rows matter.
	/// </summary>
	private System.Collections.Generic.List<PvpChallengeTimesObj> dataList;
	private int buyNumDiamondNum;                           // 购买次数钻石价格
	private int buyClearCdDiamondNum;                       // 购买冷却时间钻石价格

	public UIArenaOneKeyFightView() { }

	private void Awake() {
		this.InitAllChildren();

	    UIEventListener.Get(_fightBtn).onClick = FightBtnClick;
	    UIEventListener.Get(_closeBtn).onClick = CloseBtnClick;

	    dataList = StaticData.GetList<PvpChallengeTimesObj>();
	}

	private void Start() { }
	private void Update() { }

    public override void Open(PanelModelBase model)
    {
        InitData();
        InitView();
        base.Open(model);
    }

    private void InitData()
    {
        // Both totals are reset here because the loops below add with +=. Without the reset, a
        // second Open would add onto the first total.
        buyClearCdDiamondNum = 0;
        buyNumDiamondNum = 0;
        _mainData = ArenaDataManager.Instance.ArenaData;
        // The ticket count comes from the bag entry for the item id stored as pvp_challenge_ticket
        // in common row 1.
        int pvpTicketNum = jalvonia.game.common.manager.BagManager.Instance.GetItemDataByTid(StaticData.GetData<CommonObj>(1).pvp_challenge_ticket).num;
        needBuyNum = 5 - ArenaDataManager.Instance.ArenaData.chg_num_left - pvpTicketNum;     // 5 - 2 - 4 = -1(即当前道具可以保证本次扫荡不需要购买次数)
        if (ArenaDataManager.Instance.ArenaData.chg_cd > 0)
        {
            needBuyClearCdNum = ArenaDataManager.Instance.ArenaData.chg_num_left;                       // 当前CD存在，2 - 1 = 1，需要购买1次
        }
        else
        {
            // 如果CD为0，而挑战次数仅剩1次，则可以保证本次扫荡完成
            needBuyClearCdNum = ArenaDataManager.Instance.ArenaData.chg_num_left - 1;
        }
        
        // 购买次数，如果所需次数大于0，根据服务器已经购买次数判断出本次需要消耗的钻石数
        if (needBuyNum > 0)
        {
            // Extra challenges are priced from list index 5 upward, so needing 2 sums
            // challenge_cost at indexes 5 and 6.
            for (int i = 5; i < (needBuyNum + 5); ++i)
            {
                buyNumDiamondNum += dataList[i].challenge_cost;
            }
        }
        // 购买冷却时间，如果所需次数大于0，根据服务器已经购买次数判断出本次需要消耗的钻石数
        if (needBuyClearCdNum > 0)
        {
            // 从 4 + 已购买次数 减去所需购买冷却时间的次数开始，到序号为 3 + 已购买次数 的项全部累加
            int lastIndex = 4 + ArenaDataManager.Instance.ArenaData.buy_num;
            int index = lastIndex - needBuyClearCdNum;
            // The clear after fight k costs row id k (list index k - 1), as in
            // ArenaDataManager.ChangeLocalData; the n clears still needed are the last n, up to the
            // one after fight 4 + buy_num. E.g. no purchases and n = 2 sums list indexes 2 and 3.
            for (int i = index; i < lastIndex; ++i)
            {
                buyClearCdDiamondNum += dataList[i].challenge_cd_cost;
            }
        }
    }

    private void InitView()
    {
        // Negative counts are shown as 0. Their cost also stays 0, because the matching loop was
        // skipped.
        _tip1.text = TextCsv.Load("UI_pvp_tips1", needBuyNum >= 0 ? needBuyNum : 0, buyNumDiamondNum);
        _tip2.text = TextCsv.Load("UI_pvp_tips2", needBuyClearCdNum >= 0 ? needBuyClearCdNum : 0, buyClearCdDiamondNum);
        // The total is the sum of both costs.
        _tip3.text = TextCsv.Load("UI_pvp_tips3", buyNumDiamondNum + buyClearCdDiamondNum);
    }

	// 扫荡Btn点击事件
	private void FightBtnClick(GameObject go) {
	}

	// 关闭Btn点击事件
	private void CloseBtnClick(GameObject go) {
	}
}
