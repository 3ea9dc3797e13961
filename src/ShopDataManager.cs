/*
 * Keeps the client-side state for shops: the static shop config tables, a per-shop-type cache of
 * grid entries, a tally of needed goods, and the open/close state of the high-level shop. Server
 * pushes registered in RegisterServerPush store the latest item list and raise _isNewShopItemList.
 * The request methods send a request and wait for an operate-result reply; only then do they hand
 * that stored list to their callback and clear the flag, so the item-list push must arrive before
 * the operate-result reply. The high-level shop opens on a push that sets HLShopEndTime and
 * schedules NtfCloseHighLevelShop, which clears the state and broadcasts
 * HIGH_LEVEL_SHOP_STATE_CHANGE. InitEvent and RegisterServerPush must be called for the event and
 * network handlers to be attached.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.timer;
using game.common.ui;
using game.modules;
using game.modules.gamemain;
using game.modules.Shop;
using MsgPb;
using game.common;

/// <summary>
/// 商店需要的数据管理类
/// </summary>
public class ShopDataManager
{
    /// <summary>
    /// Created on first access of Instance and set back to null by Reset, so the next access builds
    /// a new object with empty caches.
    /// </summary>
    private static ShopDataManager _instance;
    /// <summary>
    /// Latest list from the RESPONSE_SHOP_ITEM_LIST push. It is shared by all three request
    /// methods, which hand this same object to their callbacks.
    /// </summary>
    private ResponseShopItemList _responseShopItemList;
    /// <summary>
    /// Set by ShopItemListChange and cleared when a request reply consumes the list; a successful
    /// reply that finds it false is treated as stale and raises the Tips_over_data alert.
    /// </summary>
    private bool _isNewShopItemList;

    /// <summary>
    /// 存储商店基础类型
    /// 索引 - ShopBasicRuleObj.shop_config_id
    /// </summary>
    private Dictionary<int, ShopBasicRuleObj> _shopBasicRuleObjDic = StaticConfig.ShopBasicRuleObjDic;

    /// <summary>
    /// 存储商店组信息
    /// 索引 - ShopGroupObj.shop_config_id
    /// </summary>
    private Dictionary<int, List<ShopGroupObj>> _shopGroupObjDic = StaticConfig.ShopGroupObjDic;

    /// <summary>
    /// 存储商店配置信息
    /// 索引 - ShopConfigObj.shop_basis_type
    /// </summary>
    private Dictionary<ShopType, ShopConfigObj> _shopConfigObjDic = StaticConfig.ShopConfigObjDic;

    /// <summary>
    /// Filled lazily by GetShopConfigGrid, one parsed list per shop type; nothing in this class
    /// removes entries.
    /// </summary>
    private Dictionary<ShopType, List<ShopConfigGrid>> m_shopConfigGrids = new Dictionary<ShopType, List<ShopConfigGrid>>();

    /// <summary>
    /// Item id mapped to a positive outstanding count; NeedGoodsChange removes any entry that drops
    /// to zero or below, so ContainsKey alone means "still needed".
    /// </summary>
    private Dictionary<int, int> m_needGoods = new Dictionary<int, int>();

    #region 属性

    public static ShopDataManager Instance
    {
        get
        {
            return _instance ?? (_instance = new ShopDataManager());
        }
    }

    /// <summary>
    /// 高级商店是否开放中
    /// </summary>
    public bool HLShopState
    {
        get
        {
            // Open only while the end time is strictly after the server time; after a close
            // HLShopEndTime is 0, so this is false.
            return HLShopEndTime > ServerTime.Instance.GetTime();
        }
    }

    /// <summary>
    /// 需要提示高级商店已开启
    /// </summary>
    public bool NeedShowHLShopTips
    {
        get
        {
            // Each opening carries its own end time, so comparing it with the last end time
            // recorded as seen makes the tips show again for every new opening.
            // MainViewStateChange records that value.
            return HLShopState && HLShopEndTime != ShopTool.GetLastLookedOpenTipsHLShop();
        }
    }

    /// <summary>
    /// 需要播放高级商店开启动画
    /// </summary>
    public bool NeedShowHLShopAnim
    {
        get
        {
            // Works like NeedShowHLShopTips but against the animation marker; in this class the
            // marker is only written by NtfCloseHighLevelShop, which resets it to 0.
            return HLShopState && HLShopEndTime != ShopTool.GetLastLookedOpenAnimHLShop();
        }
    }

    /// <summary>
    /// Set from the OpenMysteriousShop push and reset to 0 when the matching close timer fires.
    /// </summary>
    public int HLShopEndTime { get; private set; }

    public Dictionary<int, ShopBasicRuleObj> ShopBasicRuleObjDic
    {
        get
        {
            return _shopBasicRuleObjDic;
        }
    }

    public Dictionary<int, List<ShopGroupObj>> ShopGroupObjDic
    {
        get
        {
            return _shopGroupObjDic;
        }
    }

    public Dictionary<ShopType, ShopConfigObj> ShopConfigObjDic
    {
        get
        {
            return _shopConfigObjDic;
        }
    }
    #endregion

    # region   初始化

    /// <summary>
    /// Drops the singleton so the next Instance call builds a fresh one; event bus handlers
    /// registered on the old object are removed.
    /// </summary>
    public void Reset()
    {
        // Removes exactly the delegates InitEvent added, so handlers on the discarded instance
        // stop receiving events.
        EventBus.Instance.Remove("SHOP_OPENED", SomeOneShopOpened);
        EventBus.Instance.Remove(GameMainViewEvent.MAIN_VIEW_STATE_CHANGE, MainViewStateChange);
        _instance = null;
    }

    /// <summary>
    /// Pairs with Reset; without this call the sell-goods view and the tips-seen marker never react
    /// to events.
    /// </summary>
    public void InitEvent()
    {
        EventBus.Instance.Add("SHOP_OPENED", SomeOneShopOpened);
        EventBus.Instance.Add(GameMainViewEvent.MAIN_VIEW_STATE_CHANGE, MainViewStateChange);
    }

    private void MainViewStateChange(SimpleEvent obj)
    {
        // The payload's first element must be a bool or the cast throws. When it is true, the
        // current end time is stored as tips-seen, which keeps NeedShowHLShopTips false until a
        // new opening brings a different end time.
        if ((bool)obj.data[0])
        {
            ShopTool.SetLookedOpenTipsHLShop(HLShopEndTime);
        }
    }

    private void SomeOneShopOpened(SimpleEvent obj)
    {
        // The payload is expected to hold the shop type as a boxed int.
        ShopType shopType = (ShopType)(int)obj.data[0];

        // Only these shop types open the sell-goods view; any other type, including the high-level
        // shop, does nothing here.
        if (shopType == ShopType.ShopType_Grocery 
            || shopType == ShopType.ShopType_Arena
            || shopType == ShopType.ShopType_ClimbTower 
            || shopType == ShopType.ShopType_Club
            || shopType == ShopType.ShopType_Mysterious
            || shopType == ShopType.ShopType_Score
            || shopType == ShopType.ShopType_EquipmentWakeup
            || shopType == ShopType.ShopType_Chip)
            ShopTool.ShowSellGoodsView();
    }

    /// <summary>
    /// Rebuilds the tally from scratch. Each pair from ShopTool passes through NeedGoodsChange, so
    /// zero or negative values leave no entry.
    /// </summary>
    public void RefreshNeedGoods()
    {
        m_needGoods.Clear();
        using (var itor = ShopTool.GetNeedGoodsData().GetEnumerator())
        {
            while (itor.MoveNext())
            {
                ShopTool.LogShopMessage("需要的商品数据改变：itemid{0}，Value{1}", itor.Current.Key, itor.Current.Value);
                NeedGoodsChange(itor.Current.Key, itor.Current.Value);
            }
        }
        // This second pass only logs the resulting tally.
        using (var itor = m_needGoods.GetEnumerator())
        {
            while (itor.MoveNext())
            {
                ShopTool.LogShopMessage("当前需要商品情况：itemid{0}，Value{1}", itor.Current.Key, itor.Current.Value);
            }
        }
    }

    public void ClearNeedGoods()
    {
        ShopTool.LogShopMessage("清理需要商品数据");
        m_needGoods.Clear();
    }

    /// <summary>
    /// Adds a signed delta. Example: with {5:3}, NeedGoodsChange(5,-3) gives 0 and removes key 5;
    /// NeedGoodsChange(7,-2) with no entry adds -2 and removes it at once; a value of 0 returns
    /// before touching the dictionary.
    /// </summary>
    public void NeedGoodsChange(int itemId, int value)
    {
        if (value == 0) return;
        if (m_needGoods.ContainsKey(itemId)) m_needGoods[itemId] += value;
        else m_needGoods.Add(itemId, value);
        if (m_needGoods[itemId] <= 0) m_needGoods.Remove(itemId);
    }

    /// <summary>
    /// True only for items whose accumulated count is positive.
    /// </summary>
    public bool IsNeedGoods(int itemId)
    {
        return m_needGoods.ContainsKey(itemId);
    }

    public int GetNeedGoodsCount(int itemId)
    {
        // Returns 0 for any item not in the tally.
        return m_needGoods.ContainsKey(itemId) ? m_needGoods[itemId] : 0;
    }

    #endregion

    #region 协议交互

    public void RegisterServerPush()
    {
        // The list push and the operate-result reply are separate messages; the request callbacks
        // rely on the list push arriving first.
        NetService.Instance().RegisterFeedback(Command.RESPONSE_SHOP_ITEM_LIST, ShopItemListChange);
        NetService.Instance().RegisterFeedback(Command.NOTIFY_CLIENT_CREATE_MYSTERIOUS_SHOP_DIALOG_UI, InformHighLevelShopOpen);
    }

    /// <summary>
    /// 商店商品列表发生变化
    /// </summary>
    /// <param name="obj"></param>
    private void ShopItemListChange(byte[] obj)
    {
        // Each push replaces the previous list entirely.
        ResponseShopItemList responseShopItemList = ProtobufHelper.DeSerialize<ResponseShopItemList>(obj);
        _responseShopItemList = responseShopItemList;

        // Drops entries whose id is 0. The index advances only when nothing is removed, so the
        // element that shifts into slot i is still checked. Example: ids [0,0,4] lose both zeros
        // at i=0, leaving [4], and the loop ends at i=1.
        for (int i = 0; i < _responseShopItemList.item_list.Count;)
        {
            if (_responseShopItemList.item_list[i].id == 0)
            {
                _responseShopItemList.item_list.RemoveAt(i);
            }
            else
            {
                ++i;
            }
        }

        ShopType shopType = (ShopType)(int)responseShopItemList.shop_type;
        // A zero refresh time on an original shop is only logged; the list is still kept and
        // marked as new.
        if (ShopTool.IsOriginalShop(shopType) && (_responseShopItemList.auto_refresh_time == 0))
        {
            SuperDebug.LogError(string.Format("{0}同步到的刷新时间为0！", shopType));
        }
        // Marks the list as fresh for the next operate-result reply to consume.
        _isNewShopItemList = true;
    }

    /// <summary>
    /// 开启高级商店
    /// </summary>
    /// <param name="obj"></param>
    private void InformHighLevelShopOpen(byte[] obj)
    {
        SuperDebug.LogWarning("神秘商店开放了");
        OpenMysteriousShop cMDMysteriousShopStateChange = ProtobufHelper.DeSerialize<OpenMysteriousShop>(obj);
        // The end time is narrowed to int to match HLShopEndTime.
        HLShopEndTime = (int)cMDMysteriousShopStateChange.end_time;

        // The timer later calls NtfCloseHighLevelShop with this same timestamp. A timer left over
        // from an earlier opening is filtered out by the check there.
        TimestampEvent.Instance.Register(cMDMysteriousShopStateChange.end_time, NtfCloseHighLevelShop);
        SimpleEvent simpleEvent = new SimpleEvent("HIGH_LEVEL_SHOP_STATE_CHANGE");
        // Listeners receive true for an opening and false for a close.
        simpleEvent.data = new object[] { true };
        EventBus.Instance.Dispatch(simpleEvent);
    }

    /// <summary>
    /// 关闭高级商店
    /// </summary>
    /// <param name="registerTimestamp"></param>
    private void NtfCloseHighLevelShop(long registerTimestamp)
    {
        // Ignores a timer from an earlier opening whose end time has since been replaced by a
        // newer push.
        if (HLShopEndTime != registerTimestamp)
        {
            return;
        }

        // Resetting to 0 makes HLShopState false. It also resets both seen markers, so the next
        // opening, with its new end time, shows the tips and the animation again.
        HLShopEndTime = 0;
        ShopTool.SetLookedOpenTipsHLShop(HLShopEndTime);
        ShopTool.SetLookedOpenAnimHLShop(HLShopEndTime);

        // The closing alert appears only if the high-level shop view or the main view has State 1.
        if (ModuleVoAssemble.shopHighLevelView.State == 1 || ModuleVoAssemble.GameMain.State == 1)
        {
            AlertPup.Instance().AlertOfTextID("Tips_shop_close");
        }
        if (ModuleVoAssemble.shopHighLevelView.State == 1)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.shopHighLevelView);
        }
        if (ModuleVoAssemble.SellGoodsView.State == 1)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.SellGoodsView);
        }

        SimpleEvent simpleEvent = new SimpleEvent("HIGH_LEVEL_SHOP_STATE_CHANGE");
        simpleEvent.data = new object[] { false };
        EventBus.Instance.Dispatch(simpleEvent);
    }

    /// <summary>
    /// 请求商品列表
    /// 这里获取到的商品列表可以理解为库存/卖场商品
    /// </summary>
    /// <param name="_shopType">商店类型</param>
    /// <param name="_succeedCallback">成功回调方法</param>
    /// <param name="_returnCodeCallback">获取操作结果回调方法</param>
    public void ReqShopItemList(ShopType _shopType, System.Action<ResponseShopItemList> _succeedCallback = null, System.Action<uint> _returnCodeCallback = null)
    {
        // Real shops run up to ShopType_End (exclusive); EquipmentWakeup has no list.
        if (_shopType <= ShopType.ShopType_None || _shopType == ShopType.ShopType_EquipmentWakeup || _shopType >= ShopType.ShopType_End)
        {
            // A rejected type sends nothing and invokes neither callback.
            SuperDebug.LogErrorFormat("Request：{0}，无效的商店类型{1}", Command.REQUEST_SHOP_ITEM_LIST, _shopType);
            return;
        }

        RequestShopItemList requestShopItemList = new RequestShopItemList();
        requestShopItemList.shop_type = (uint)_shopType;

        // The reply awaited here is the operate result, not the list; the list itself comes
        // through the ShopItemListChange push.
        DOAService.Instance.CallRemote(Command.REQUEST_SHOP_ITEM_LIST, requestShopItemList,
            Command.REQUEST_SHOP_OPERATE_RESULT, obj =>
            {
                ShopOperateResult shopOperateResult = ProtobufHelper.DeSerialize<ShopOperateResult>(obj);
                if (OperateResult(_shopType, shopOperateResult))
                {
                    // The flag is cleared once consumed, so a later reply with no new push in
                    // between takes the stale branch.
                    if (_isNewShopItemList)
                    {
                        if (_succeedCallback != null)
                        {
                            _succeedCallback(_responseShopItemList);
                        }
                        _isNewShopItemList = false;
                    }
                    else
                    {
                        SuperDebug.LogError("过时的商店列表，可能是收到“操作结果”包前没有收到“返回商店物品列表”同步包");
                        AlertPup.Instance().AlertOfTextID("Tips_over_data", _shopType);
                    }
                }
                else
                {
                    SuperDebug.LogErrorFormat("Request：{0}，ShopType：{1}，Return ErrorCode：{2}", Command.REQUEST_SHOP_ITEM_LIST, _shopType, shopOperateResult.result);
                }

                // Runs on every reply, success or failure, and after the success callback.
                if (_returnCodeCallback != null)
                {
                    _returnCodeCallback(shopOperateResult.result);
                }
            });
    }

    /// <summary>
    /// 请求刷新商品列表
    /// </summary>
    /// <param name="shopType">商店类型</param>
    /// <param name="finishCallback">完成后回调方法</param>
    /// <param name="returnErrorCode">获取操作结果回调方法</param>
    public void ReqRefreshShopItemList(ShopType shopType, System.Action<ResponseShopItemList> finishCallback, System.Action<int> returnErrorCode = null)
    {
        RequestShopItemList requestShopItemList = new RequestShopItemList();
        requestShopItemList.shop_type = (uint)shopType;

        DOAService.Instance.CallRemote(Command.REQUEST_REFRESH_SHOP_ITEM_LIST, requestShopItemList,
            Command.REQUEST_SHOP_OPERATE_RESULT, obj =>
            {
                ShopOperateResult shopOperateResult = ProtobufHelper.DeSerialize<ShopOperateResult>(obj);
                // Runs first on every reply, before OperateResult shows any alert and before
                // finishCallback; the code is passed as an int.
                if (returnErrorCode != null)
                {
                    returnErrorCode((int)shopOperateResult.result);
                }
                var result = OperateResult(shopType, shopOperateResult);

                // Success here is decided by the raw result value 0.
                if (shopOperateResult.result == 0)
                {
                    OperateResult(shopType, shopOperateResult);
                    if (_isNewShopItemList)
                    {
                        if (finishCallback != null)
                        {
                            finishCallback(_responseShopItemList);
                        }
                        _isNewShopItemList = false;

                        // The success toast appears only when a fresh list was delivered.
                        AlertPup.Instance().AlertOfTextID("Tips_friend_successrefresh");
                    }
                    else
                    {
                        SuperDebug.LogError("过时的商店列表，可能是收到“操作结果”包前没有收到“返回商店物品列表”同步包");
                        AlertPup.Instance().AlertOfTextID("Tips_over_data", shopType);
                    }
                }
                else
                {
                    SuperDebug.LogErrorFormat("Request{0}，Return ErrorCode：{1}", Command.REQUEST_REFRESH_SHOP_ITEM_LIST, shopOperateResult.result);
                }
            });
    }

    /// <summary>
    /// 请求购买物品
    /// </summary>
    /// <param name="shopType">商店类型</param>
    /// <param name="itemPos">物品在商店中的下标位置</param>
    /// <param name="num">购买数量</param>
    /// <param name="Callback">回调方法</param>
    public void ReqBuyItem(ShopType shopType, uint itemPos, uint num, System.Action<ResponseShopItemList> Callback)
    {
        RequestBuyItem requestBuyItem = new RequestBuyItem();
        requestBuyItem.shop_type = (uint)shopType;
        // itemPos is also passed to OperateResult, so the invalid-position alert can include it.
        requestBuyItem.item_pos = itemPos;
        requestBuyItem.count = num;

        DOAService.Instance.CallRemote(Command.REQUEST_SHOP_BUY_ITEM, requestBuyItem,
            Command.REQUEST_SHOP_OPERATE_RESULT, obj =>
            {
                ShopOperateResult shopOperateResult = ProtobufHelper.DeSerialize<ShopOperateResult>(obj);
                if (OperateResult(shopType, shopOperateResult, itemPos))
                {
                    if (_isNewShopItemList)
                    {
                        if (Callback != null)
                        {
                            Callback(_responseShopItemList);
                        }
                        _isNewShopItemList = false;
                    }
                    else
                    {
                        SuperDebug.LogError("过时的商店列表，可能是收到“操作结果”包前没有收到“返回商店物品列表”同步包");
                        AlertPup.Instance().AlertOfTextID("Tips_over_data", shopType);
                    }
                }
                else
                {
                    SuperDebug.LogErrorFormat("Request{0}，Return ErrorCode：{1}", Command.REQUEST_SHOP_BUY_ITEM, shopOperateResult.result);
                }
            });
    }

    /// <summary>
    /// 提示操作结果
    /// </summary>
    /// <param name="shopOperateResult">操作返回包</param>
    /// <returns></returns>
    bool OperateResult(ShopType shopType, ShopOperateResult shopOperateResult, params object[] paramList)
    {
        // Maps a result code to a player alert; only ShopError_Success returns true.
        // NotEnoughMoney writes a log line with no alert, and codes not listed fall to default,
        // which passes the code to the alert text.
        switch ((ShopError)shopOperateResult.result)
        {
            case ShopError.ShopError_Success:
                return true;
            case ShopError.ShopError_InvalidPos:
                AlertPup.Instance().AlertOfTextID("Tips_shop_invalidPostion", paramList);
                return false;
            case ShopError.ShopError_NotEnoughCount:
                AlertPup.Instance().AlertOfTextID("Tips_shop_salenull");
                return false;
            case ShopError.ShopError_InternalError:
                AlertPup.Instance().AlertOfTextID("Tips_shop_mistake");
                return false;
            case ShopError.ShopError_NotEnoughMoney:
                SuperDebug.LogError("交易素材不足");
                return false;
            case ShopError.ShopError_DecreaseMoneyFail:
                AlertPup.Instance().AlertOfTextID("Tips_shop_failsale");
                return false;
            case ShopError.ShopError_NotEnoughLevel:
                AlertPup.Instance().AlertOfTextID("Tips_shop_openlevel1");
                return false;
            case ShopError.ShopError_DontOpen:
                AlertPup.Instance().AlertOfTextID("Tips_shop_closed2");
                return false;
            case ShopError.ShopError_InvalidShopType:
                AlertPup.Instance().AlertOfTextID("Tips_shop_invalidType");
                return false;
            case ShopError.ShopError_LimitRefreshCount:
                AlertPup.Instance().AlertOfTextID("Tips_shop_limitrefresh");
                return false;
            case ShopError.ShopError_Failure:
                // This case builds the message by concatenating the localized text, the numeric
                // code and the enum name.
                AlertPup.Instance().Alert(TextCsv.Load("Tips_friend_handlefail") + shopOperateResult.result + "," + ShopError.ShopError_Failure);
                return false;
            default:
                AlertPup.Instance().AlertOfTextID("Tips_shop_unmistake", shopOperateResult.result);
                return false;
        }
    }

    #endregion

    /// <summary>
    /// 根据组装配置ID获取商店组配置
    /// </summary>
    /// <param name="shopConfigId">组装配置ID</param>
    /// <returns></returns>
    public List<ShopConfigGrid> GetShopConfigGrid(int shopConfigId)
    {
        // Resolves the config id to its base shop type and uses the per-type cache, so config ids
        // that share a base type get the same list.
        ShopType shopType = (ShopType)StaticData.GetData<ShopConfigObj>(shopConfigId).shop_basis_type;
        return GetShopConfigGrid(shopType);
    }

    /// <summary>
    /// 根据商店类型获取商店组配置
    /// </summary>
    /// <param name="shopType">商店类型</param>
    /// <returns></returns>
    public List<ShopConfigGrid> GetShopConfigGrid(ShopType shopType)
    {
        // Returns the cached list instance itself, so a caller that changes it changes what later
        // callers see.
        if (m_shopConfigGrids.ContainsKey(shopType))
        {
            return m_shopConfigGrids[shopType];
        }

        List<ShopConfigGrid> shopConfigGridList = new List<ShopConfigGrid>();
        // Each entry is split on '%' into group id and buy count; "12%3", for example, becomes
        // ShopConfigGrid(12,3). A missing shop type throws KeyNotFoundException, and a malformed
        // entry throws when parsed or indexed.
        foreach (string item in ShopDataManager.Instance.ShopConfigObjDic[shopType].group_basis_shop)
        {
            string[] content = item.Split('%');
            ShopConfigGrid shopConfigGrid = new ShopConfigGrid(int.Parse(content[0]), int.Parse(content[1]));
            shopConfigGridList.Add(shopConfigGrid);
        }
        // The list is cached only after every entry has parsed; if parsing throws, nothing is
        // cached for that type.
        m_shopConfigGrids.Add(shopType, shopConfigGridList);
        return shopConfigGridList;
    }
}

/// <summary>
/// Value pair of a shop group id and a buy count, parsed from one '%'-separated config entry in
/// GetShopConfigGrid.
/// </summary>
public struct ShopConfigGrid
{
    // 对应商店组配置
    public int groupId;
    // 对应购买次数
    public int buyCount;

    public ShopConfigGrid(int groupId, int buyCount)
    {
        this.groupId = groupId;
        this.buyCount = buyCount;
    }
}
