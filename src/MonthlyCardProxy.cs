/*
 * Builds the buyable month-card and week-card offers from the static pay table and starts charges
 * for them through SDKTCI. Init keeps only rows with platform_type 1 and pay_use 4 or 5, and
 * combines each with the user's purchase count for that pay ID. Init runs only inside the private
 * constructor, which Instance calls on first access, so the offers reflect purchase counts at that
 * moment and are not rebuilt afterwards. Each request method stores the pay ID in _lastChargeId
 * before charging, and the month card view reads that ID once a payment succeeds.
 */
using System.Collections.Generic;
using jalvonia.game.common.manager;
using game.modules.vip;
using MsgPb;

public class MonthlyCardProxy
{
    private static MonthlyCardProxy _instance;

    private List<PayMoneyObj> _payMoneys;
    /// <summary>
    /// pay_use codes that pick the month and week rows; UIOAMonthlyCardView compares against the
    /// same constants.
    /// </summary>
    public const int PAY_USE_MONTH_CARD = 4;
    public const int PAY_USE_WEEK_CARD = 5;
    public string MONTH_CHARGE_SUCCES = "MonthlyCardProxy MONTH_CHARGE_SUCCES";

    public string WEEK_CHARGE_SUCCES = "MonthlyCardProxy WEEK_CHARGE_SUCCES";
    private ChargeCellData _monthCharge;
    private ChargeCellData _weekCharge;

    public CommonObj _commonObj = StaticData.GetData<CommonObj>(1);

    /// <summary>
    /// Pay ID of the latest request. It stays 0 until one of the request methods runs and keeps the
    /// last value afterwards.
    /// </summary>
    public int _lastChargeId;
    private MonthlyCardProxy()
    {
        Init();
    }

    public static MonthlyCardProxy Instance
    {
        get
        {
            if (_instance == null)
                _instance = new MonthlyCardProxy();
            return _instance;
        }
    }

    public ChargeCellData GetMonthCharge()
    {
        return _monthCharge;
    }

    public ChargeCellData GetWeekCharge()
    {
        return _weekCharge;
    }

    public void RequestMonthCharge()
    {
        // Stored before charging so that the success handler can look up which product was just
        // bought.
        _lastChargeId = _monthCharge.PayType;
        SDKTCI.Instance.Charge(_monthCharge.PayType);
    }

    public void RequestWeekCharge()
    {
        _lastChargeId = _weekCharge.PayType;
        SDKTCI.Instance.Charge(_weekCharge.PayType);
    }

    private void Init()
    {
        // If several matching rows share a pay_use, the later one overwrites the earlier in the
        // loop below. With no matching row the field stays null.
        _payMoneys = StaticData.GetList<PayMoneyObj>().FindAll(x => x.platform_type == 1 && (x.pay_use == PAY_USE_MONTH_CARD || x.pay_use == PAY_USE_WEEK_CARD));
        for (int i = 0; i < _payMoneys.Count; i++)
        {

            // A pay ID with no paytimes entry counts as 0 purchases; otherwise its num is used.
            int timesBought = UserManager.Instance.UserInfo.paytimes.Find(x => x.paytype == _payMoneys[i].ID)==null?0:UserManager.Instance.UserInfo.paytimes.Find(x => x.paytype == _payMoneys[i].ID).num;

           ChargeCellData config = new ChargeCellData();
            config.PayType = _payMoneys[i].ID;
            config.ProductId = _payMoneys[i].product_id;
            config.Diamond = _payMoneys[i].get_dimond;
            config.Rmb = _payMoneys[i].surface_price;
            config.trueRmb = _payMoneys[i].true_price;
            config.Extra = _payMoneys[i].additional_donation;
            // Remaining bonus purchases. With additional_num 3 and 1 purchase this is 2, so
            // IsRecommend is true; after 3 purchases it is 0, so IsRecommend is false.
            config.additionIndex = _payMoneys[i].additional_num - timesBought;
            config.IsRecommend = config.additionIndex > 0;
            config.additionMax = _payMoneys[i].additional_num;
            config.iconName = _payMoneys[i].product_icon;
            // Position in the filtered list, not the pay ID.
            config.ItemIndex = i;
            if (_payMoneys[i].pay_use == PAY_USE_MONTH_CARD)
                _monthCharge = config;
            else if (_payMoneys[i].pay_use == PAY_USE_WEEK_CARD)
                _weekCharge = config;
        }
    }
}
