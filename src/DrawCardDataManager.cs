/*
 * Lazily created singleton that holds the card-draw state. The constructor loads the roll, big-bag
 * and small-bag drop tables and config row 1. Init builds cached preview lists of gold-draw items,
 * diamond-draw items and per-level diamond hero pools, then requests draw info from the server,
 * which OpenView and ReqViewData also refresh into _retChKaInfo. The four draw methods read
 * _retChKaInfo without a null check, so that info must have arrived before they run. Each one
 * picks free count, bag token or currency and sets the stat type, then calls RequsetDrawCard, or
 * else opens a top-up view or an alert. LoadScene and DestroyScene create and release the 3D scene
 * whose child objects the PlayScene and Show methods toggle.
 */
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.modules;
using game.modules.Shop;
using MsgPb;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common.manager;
using game.modules.phpcount;
using game.common;
using Assets.Scripts.lib.publicTools;

public class DrawCardDataManager
{
    /// <summary>
    /// Set on the first read of Instance. Because it is public, assigning null makes the next read
    /// build a new instance, which reloads the tables and rebuilds every cached list on its next
    /// Init.
    /// </summary>
    public static DrawCardDataManager _instance;
    /// <summary>
    /// 抽卡掉落表数据
    /// </summary>
    private List<RollCardObj> rollCardList;
    /// <summary>
    /// 抽卡掉落-大包id-表数据
    /// </summary>
    private List<RollCardSpecialObj> specialList;
    /// <summary>
    /// 抽卡掉落-小包id-表数据
    /// </summary>
    private List<RollCardSmallDropObj> smallList;
    /// <summary>
    /// 金币抽卡掉落物品表
    /// </summary>
    private List<ItemData> _goldItemList;
    /// <summary>
    /// 钻石抽卡掉落物品表
    /// </summary>
    private List<ItemData> _diaItemList;
    /// <summary>
    /// 钻石抽卡掉落佣兵表现
    /// </summary>
    private Dictionary<int, List<int>> _diaHeroDic;
    /// <summary>
    /// Latest server draw info. It is null until a CK_INFO reply arrives; HasFreeNum checks for
    /// that, but the draw methods do not.
    /// </summary>
    private RetChKaInfo _retChKaInfo;
    /// <summary>
    /// Config row with id 1, read once in the constructor. It supplies token ids, prices, the
    /// first-purchase discount factor and the level and vip thresholds used by the draw methods.
    /// </summary>
    private CommonObj _commonData;
    private GameObject _map;
    /// <summary>
    /// Written by each draw method just before RequsetDrawCard and read in that request's reply
    /// callback. If a second draw starts before the first reply, the first reply is reported with
    /// the second draw's type.
    /// </summary>
    private PhpDrawCardType _phpDrawCardType;//用于php统计抽卡类型

    #region 场景

    /// <summary>
    /// Root of the loaded scene; the five fields below are its children found by name. All stay
    /// null until LoadScene's load callback runs and again after DestroyScene.
    /// </summary>
    public GameObject _cardScene;
    public GameObject O_gacha_light013_LX_cc;
    public GameObject O_Card_TV_Light001_LX003_open;
    public GameObject O_Card_TV_Light001_LX003_close;

    /// <summary>
    /// The first animator is driven by PlaySceneAnim through triggers; the second is only shown or
    /// hidden by PlaySceneAnimCard.
    /// </summary>
    public Animator eff_gacha_light01_new;
    public Animator eff_gacha_light01_new_2;

    #endregion

    /// <summary>
    /// The tables are read once here and reused by every Get* builder.
    /// </summary>
    public DrawCardDataManager()
    {
        rollCardList = StaticData.GetList<RollCardObj>();
        specialList = StaticData.GetList<RollCardSpecialObj>();
        smallList = StaticData.GetList<RollCardSmallDropObj>();
        _commonData = StaticData.GetData<CommonObj>(1);
    }

    public static DrawCardDataManager Instance
    {
        get
        {
            // Created on first access only; later reads return the same object.
            return _instance ?? (_instance = new DrawCardDataManager());
        }
    }

    /// <summary>
    /// 金币抽卡掉落物品表
    /// </summary>
    public List<ItemData> GoldItemList
    {
        get
        {
            return _goldItemList;
        }
    }

    /// <summary>
    /// 钻石抽卡掉落物品表
    /// </summary>
    public List<ItemData> DiaItemlist
    {
        get { return _diaItemList; }
    }

    /// <summary>
    /// 钻石抽卡掉落佣兵表现
    /// </summary>
    public Dictionary<int, List<int>> DiaHeroDic
    {
        get { return _diaHeroDic; }
    }

    /// <summary>
    /// 抽卡相关信息
    /// </summary>
    public RetChKaInfo retChKaInfo
    {
        get { return _retChKaInfo; }
    }

    /// <summary>
    /// 是否拥有免费抽卡次数
    /// </summary>
    public bool HasFreeNum
    {
        get
        {
            if (_retChKaInfo != null)
            {
                // True when any draw can be made without extra purchase; see GetRedDotStatus.
                return GetRedDotStatus();
            }
            else
            {
                SuperDebug.LogError("cant get RetChKaInfo");
                return false;
            }
        }
    }

    #region 抽卡界面场景

    /// <summary>
    /// If the scene is missing, it is requested from the factory and this callback runs when the
    /// prefab arrives. If the scene already exists, callBack runs at once. Either way callBack runs
    /// only after the child references are set.
    /// </summary>
    public void LoadScene(System.Action callBack)
    {
        if (_cardScene == null)
        {
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Arena_Card.prefab", (go) =>
            {
                _cardScene = go;
                // Passing false keeps the prefab's local position, rotation and scale relative to
                // the main layer.
                _cardScene.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
                O_gacha_light013_LX_cc = PublicTools.FindChild(_cardScene, "O_gacha_light013_LX_cc");
                O_Card_TV_Light001_LX003_open = PublicTools.FindChild(_cardScene, "O_Card_TV_Light001_LX003_open");
                O_Card_TV_Light001_LX003_close = PublicTools.FindChild(_cardScene, "O_Card_TV_Light001_LX003_close");
                eff_gacha_light01_new = PublicTools.FindChild(_cardScene, "eff_gacha_light01_new").GetComponent<Animator>();
                eff_gacha_light01_new_2 = PublicTools.FindChild(_cardScene, "eff_gacha_light01_new_2").GetComponent<Animator>();

                // The second light starts hidden; PlaySceneAnimCard(true) reveals it.
                eff_gacha_light01_new_2.gameObject.SetActive(false);
                callBack();
            }, true);
        }
        else
        {
            callBack();
        }
        // Runs immediately, so it is enabled even while the prefab is still loading.
        DOALayerManager.Instance.Mb.enabled = true;
    }

    public void PlaySceneAnim(string value)
    {
        // Requires LoadScene's callback to have run, otherwise the animator is null.
        eff_gacha_light01_new.SetTrigger(value);
    }

    public void PlaySceneAnimCard(bool value)
    {
        eff_gacha_light01_new_2.gameObject.SetActive(value);
    }

    public void ShowSceneEffect(bool value)
    {
        O_gacha_light013_LX_cc.SetActive(value);
    }

    public void ShowSceneSoul(bool value)
    {
        // The open and close objects are always opposite. For example, true shows the close object
        // and hides the open one.
        O_Card_TV_Light001_LX003_open.SetActive(!value);
        O_Card_TV_Light001_LX003_close.SetActive(value);
    }

    public void DestroyScene()
    {
        // The references are cleared so the next LoadScene loads a fresh copy instead of reusing a
        // destroyed one.
        DOALayerManager.Instance.Mb.enabled = false;
        GameObject.Destroy(_cardScene);
        _cardScene = null;
        O_gacha_light013_LX_cc = null;
        O_Card_TV_Light001_LX003_open = null;
        O_Card_TV_Light001_LX003_close = null;
        eff_gacha_light01_new = null;
        eff_gacha_light01_new_2 = null;
    }

    public void InitEvent()
    {

    }
    #endregion

    /// <summary>
    /// 获取是否有奖励抽取按钮
    /// </summary>
    /// <returns></returns>
    private bool GetRedDotStatus()
    {
        // The token items are looked up in the bag to test whether one or ten token draws are
        // possible.
        var itemDataGold = BagManager.Instance.GetItemDataByTid(_commonData.gold_token_id);
        var itemDataDia = BagManager.Instance.GetItemDataByTid(_commonData.gem_token_id);
        // && binds tighter than ||, so the first clause requires a free gold draw that is off
        // cooldown. The last clause covers the first discounted diamond draw: with price 100 and
        // factor 0.5, a balance of 50 is enough.
        return _retChKaInfo.gold_free_num > 0 && _retChKaInfo.gold_cooldown <= 0 ||
            _retChKaInfo.ticket_free_num > 0 ||
            (_retChKaInfo.limit_gem_left > 0 && OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_limitck)) ||
            (itemDataDia.num > 0 && _retChKaInfo.gem_sigle_left > 0) ||
            (itemDataDia.num >= 10 && _retChKaInfo.gem_left > 0) ||
            (itemDataGold.num > 0 && _retChKaInfo.gold_sigle_left > 0) ||
            (itemDataGold.num >= 10 && _retChKaInfo.gold_left > 0) ||
            (_retChKaInfo.gem_use_num == 0 && _retChKaInfo.gem_sigle_left > 0 && UserManager.Instance.UserInfo.ticket >= _commonData.one_gem_price * _commonData.first_airtravel_halfprice); //抽卡翻倍礼包第一次砖石折扣红点提醒
    }

    /// <summary>
    /// 抽卡页面初始化
    /// </summary>
    public void Init()
    {
        // Each builder runs only while its cache is null, so repeated Init calls reuse the built
        // lists.
        GetGoldItemList();
        GetDiammondItemList();
        GetDiammondHeroDic();
        // The reply arrives later. Until then _retChKaInfo keeps its previous value, or null on
        // the first call.
        DOAService.Instance.CallRemote<ReqChKaInfo>(Command.REQ_CK_INFO, null, Command.RET_CK_INFO, msg =>
        {
            _retChKaInfo = ProtobufHelper.DeSerialize<RetChKaInfo>(msg);
        });
    }

    /// <summary>
    /// 界面打开前广播事件
    /// </summary>
    /// <param name="model"></param>
    public void OpenView(UIRandomCardModel model, bool isClosePre = true)
    {
        //获取抽卡信息
        DOAService.Instance.CallRemote<ReqChKaInfo>(Command.REQ_CK_INFO, null, Command.RET_CK_INFO, msg =>
        {
            _retChKaInfo = ProtobufHelper.DeSerialize<RetChKaInfo>(msg);
            // The panel opens only after fresh info is stored, so it never shows stale counts.
            // Without a reply, no panel opens.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.drawCard, model, isClosePre);
        });
    }

    /// <summary>
    /// 请求抽卡信息
    /// </summary>
    /// <param name="callBack"></param>
    public void ReqViewData(System.Action callBack)
    {
        DOAService.Instance.CallRemote<ReqChKaInfo>(Command.REQ_CK_INFO, null, Command.RET_CK_INFO, msg =>
        {
            _retChKaInfo = ProtobufHelper.DeSerialize<RetChKaInfo>(msg);
            // callBack runs after the field is updated, so it can read retChKaInfo directly.
            callBack();
        });
    }

    /// <summary>
    /// 释放场景资源
    /// </summary>
    /// <param name="real"></param>
    public void DisposeMap(bool real = false)
    {
        // real destroys the map; otherwise it is only hidden for reuse. The field is not cleared,
        // but Unity's bool test treats a destroyed object as false, so later calls skip it.
        if (real)
        {
            if (_map)
            {
                GameObject.Destroy(_map);
            }
        }
        else if (_map)
        {
            _map.SetActive(false);
        }
    }

    /// <summary>
    /// 组装金币掉落物品的数据（抽卡页面构造用）
    /// </summary>
    public void GetGoldItemList()
    {
        // The list is built once. Roll rows of type 7 are matched to big-bag rows and rows of type
        // 3 to small-bag rows. Only drop_item_type 2 entries are kept; their ids are merged,
        // deduplicated, wrapped as count-0 ItemData and sorted by travel_order.
        if (_goldItemList == null)
        {
            var rollSpecialList = rollCardList.FindAll(x => x.type == 7);
            List<RollCardSpecialObj> itemSpecialList = new List<RollCardSpecialObj>();
            for (int i = 0; i < rollSpecialList.Count; i++)
            {
                // A per-iteration copy, so each lambda refers to its own roll row.
                int index = i;
                itemSpecialList.AddRange(specialList.FindAll(x => x.drop_item_type == 2 && x.big_bag_id == rollSpecialList[index].big_bag_id));
            }
            SuperDebug.Log("itemSpecialList" + itemSpecialList.Count);
            var rollSmallList = rollCardList.FindAll(x => x.type == 3);
            List<RollCardSmallDropObj> itemSmallList = new List<RollCardSmallDropObj>();
            for (int i = 0; i < rollSmallList.Count; i++)
            {
                int index = i;
                // A small bag belongs to a roll row when small_bag_id / 100 equals its big_bag_id;
                // for example, small bag 1203 belongs to bag 12.
                itemSmallList.AddRange(smallList.FindAll(x => x.drop_item_type == 2 && (x.small_bag_id / 100) == rollSmallList[index].big_bag_id));
            }
            SuperDebug.Log("itemSmallList" + itemSmallList.Count);
            List<int> goldItemIdList = new List<int>();
            for (int i = 0; i < itemSpecialList.Count; i++)
            {
                goldItemIdList.Add(itemSpecialList[i].drop_item_id);
            }
            for (int i = 0; i < itemSmallList.Count; i++)
            {
                goldItemIdList.Add(itemSmallList[i].drop_item_id);
            }
            SuperDebug.Log("goldItemIdList" + goldItemIdList.Count);
            // Deduplicates in place. An item found in both bag kinds appears only once.
            goldItemIdList = RemoveSamll(goldItemIdList);
            SuperDebug.Log("goldItemIdList" + goldItemIdList.Count);
            _goldItemList = new List<ItemData>();
            for (int i = 0; i < goldItemIdList.Count; i++)
            {
                ItemData item = new ItemData(goldItemIdList[i], 0);
                _goldItemList.Add(item);
            }
            // Ascending travel_order. List.Sort is unstable, so items with equal order may appear
            // in any order.
            _goldItemList.Sort((x, y) => x.itemObj.travel_order.CompareTo(y.itemObj.travel_order));
            SuperDebug.Log("_goldItemList" + _goldItemList.Count);
        }
    }

    /// <summary>
    /// 组装钻石掉落物品数据（抽卡界面构造使用）
    /// </summary>
    public void GetDiammondItemList()
    {
        // Same steps as the gold list, but only type 8 roll rows and big-bag entries are used;
        // small bags are not consulted.
        if (_diaItemList == null)
        {
            var diaRollItemList = rollCardList.FindAll(x => x.type == 8);
            List<RollCardSpecialObj> itemSpecialList = new List<RollCardSpecialObj>();
            for (int i = 0; i < diaRollItemList.Count; i++)
            {
                int index = i;
                itemSpecialList.AddRange(specialList.FindAll(x => x.drop_item_type == 2 && x.big_bag_id == diaRollItemList[index].big_bag_id));
            }
            List<int> dibItemIdList = new List<int>();
            for (int i = 0; i < itemSpecialList.Count; i++)
            {
                dibItemIdList.Add(itemSpecialList[i].drop_item_id);
            }
            dibItemIdList = RemoveSamll(dibItemIdList);
            _diaItemList = new List<ItemData>();
            for (int i = 0; i < dibItemIdList.Count; i++)
            {
                ItemData item = new ItemData(dibItemIdList[i], 0);
                _diaItemList.Add(item);
            }
            _diaItemList.Sort((x, y) => x.itemObj.travel_order.CompareTo(y.itemObj.travel_order));
        }
    }

    /// <summary>
    /// 获取钻石抽取中，vip对应的等级对应掉落的佣兵id,根据vip查询玩家是什么等级
    /// 规则找出vip对应的建筑等级，从该建筑等级后下一次建筑等级之间的实际掉落物
    /// </summary>
    public void GetDiammondHeroDic()
    {
        if (_diaHeroDic == null)
        {
            // Hero pools are keyed by min_level. Type 6 rows contribute small-bag heroes and type
            // 8 rows contribute big-bag heroes, both limited to drop_item_type 1.
            _diaHeroDic = new Dictionary<int, List<int>>();
            List<List<int>> diaRollHeroListList = new List<List<int>>();
            var diaRollHeroList = rollCardList.FindAll(x => x.type == 6);
            for (int i = 0; i < diaRollHeroList.Count; i++)
            {
                int index = i;
                var smallHeroList = smallList.FindAll(x => x.drop_item_type == 1 && (x.small_bag_id / 100) == diaRollHeroList[index].big_bag_id);
                List<int> newHeroIdsList = new List<int>();
                for (int j = 0; j < smallHeroList.Count; j++)
                {
                    newHeroIdsList.Add(smallHeroList[j].drop_item_id);
                }
                diaRollHeroListList.Add(newHeroIdsList);

            }
            List<List<int>> diaSpecialHeroListList = new List<List<int>>();
            var diaSpecialHeroList = rollCardList.FindAll(x => x.type == 8);
            for (int i = 0; i < diaSpecialHeroList.Count; i++)
            {
                int index = i;
                var specialHeroList = specialList.FindAll(x => x.drop_item_type == 1 && x.big_bag_id == diaSpecialHeroList[index].big_bag_id);
                List<int> newHeroIdsList = new List<int>();
                for (int j = 0; j < specialHeroList.Count; j++)
                {
                    newHeroIdsList.Add(specialHeroList[j].drop_item_id);
                }
                diaSpecialHeroListList.Add(newHeroIdsList);
            }
            //按建筑等级加入到字典
            for (int i = 0; i < diaRollHeroList.Count; i++)
            {
                // Add throws if two type 6 rows share a min_level, so min_level must be unique
                // among them.
                _diaHeroDic.Add(diaRollHeroList[i].min_level, diaRollHeroListList[i]);
            }
            for (int i = 0; i < diaSpecialHeroList.Count; i++)
            {
                List<int> testIdList = new List<int>();
                if (_diaHeroDic.TryGetValue(diaSpecialHeroList[i].min_level, out testIdList))
                {
                    // A type 8 pool at an existing level is appended into that level's type 6
                    // list, which changes that list itself.
                    _diaHeroDic[diaSpecialHeroList[i].min_level].AddRange(diaSpecialHeroListList[i]);
                }
                else
                {
                    _diaHeroDic.Add(diaSpecialHeroList[i].min_level, diaSpecialHeroListList[i]);
                }
            }
            List<DrawCardHeroData> tempList = new List<DrawCardHeroData>();
            Dictionary<int, List<int>>.Enumerator levelList = _diaHeroDic.GetEnumerator(); ;
            while (levelList.MoveNext())
            {
                DrawCardHeroData temp = new DrawCardHeroData();
                temp.level = levelList.Current.Key;
                temp.heroIdList = levelList.Current.Value;
                tempList.Add(temp);
            }
            // The entries are copied out and the dictionary is refilled in ascending level order
            // after deduplication.
            _diaHeroDic.Clear();
            tempList.Sort((x, y) => x.level.CompareTo(y.level));
            for (int i = 0; i < tempList.Count; i++)
            {
                tempList[i].heroIdList = RemoveSamll(tempList[i].heroIdList);
                if (i == 0)
                {
                    _diaHeroDic.Add(tempList[i].level, tempList[i].heroIdList);
                }
                else
                {
                    // Each level keeps only the heroes missing from the previous level's full
                    // pool. For example, level 1 {A,B}, level 5 {A,B,C} and level 10 {A,B,C,D}
                    // store {A,B}, {C} and {D}.
                    var heroList = tempList[i].heroIdList.Except(tempList[i - 1].heroIdList).ToList();
                    _diaHeroDic.Add(tempList[i].level, heroList);
                }
            }
            var leastHeroList = _diaHeroDic.GetEnumerator();

            while (leastHeroList.MoveNext())
            {
                // The negated comparison sorts by aptitude descending, highest first. Each
                // comparison looks up both heroes in the static table.
                leastHeroList.Current.Value.Sort((x, y) => -StaticData.GetData<HeroObj>(x).aptitude.CompareTo(StaticData.GetData<HeroObj>(y).aptitude));
            }
        }
    }

    /// <summary>
    /// Removes duplicates by clearing and refilling the caller's own list, which is also returned.
    /// The resulting order follows the HashSet and is not guaranteed to match the input, so callers
    /// sort afterwards where order matters.
    /// </summary>
    private List<int> RemoveSamll(List<int> tempList)
    {
        HashSet<int> removeSamll = new HashSet<int>(tempList);
        tempList.Clear();
        tempList.AddRange(removeSamll);
        return tempList;
    }

    /// <summary>
    /// 金币 抽卡 1 次
    /// </summary>
    public void CoinDrawCardOne(System.Action<RetChka> action)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // Players at or above the level in train_all_mopup[0], or the vip level in [1], may take a
        // free gold draw during cooldown, and it is sent as kind x4.
        var mopup = UserManager.Instance.UserInfo.level >= _commonData.train_all_mopup[0] || UserManager.Instance.UserInfo.vip_level >= _commonData.train_all_mopup[1];
        // Priority order is free draw, then gold token, then paid gold.
        if (_retChKaInfo.gold_free_num > 0 && (_retChKaInfo.gold_cooldown <= 0 || mopup))
        {
            _phpDrawCardType = PhpDrawCardType.FREE_GOLD_ONE;

            var kind = -1;
            if (mopup)
            {
                kind = (int)CommonKind.x4;
            }
            else
            {
                kind = (int)CommonKind.one;
            }

            RequsetDrawCard(kind, action);
        }
        else
        {
            var itemData = BagManager.Instance.GetItemDataByTid(_commonData.gold_token_id);
            // The token branch does not check gold_sigle_left; only paid gold draws are limited by
            // it.
            if (itemData.num > 0)
            {
                _phpDrawCardType = PhpDrawCardType.TICKET_GOLD_ONE;

                RequsetDrawCard((int)CommonKind.one, action);
            }
            else
            {
                if (_retChKaInfo.gold_sigle_left > 0)
                {
                    if (UserManager.Instance.UserInfo.gold >= _commonData.one_gold_price)
                    {
                        _phpDrawCardType = PhpDrawCardType.GOLD_ONE;

                        RequsetDrawCard((int)CommonKind.one, action);
                    }
                    else
                    {
                        // Not enough gold: a confirm dialog for adding gold opens instead of a
                        // request.
                        ShopTool.DoubleConfirmOpenAddGold();
                    }
                }
                else
                {
                    AlertPup.Instance().AlertOfTextID("Tips_operate_limit_05");
                }
            }
        }
    }

    /// <summary>
    /// 金币 抽卡 10 次
    /// </summary>
    public void CoinDrawCardTen(System.Action<RetChka> action)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        var itemData = BagManager.Instance.GetItemDataByTid(_commonData.gold_token_id);
        // Tokens are used only when at least 10 are held. With 9 tokens the draw is paid in gold
        // and the tokens stay.
        if (itemData.num >= 10)
        {
            _phpDrawCardType = PhpDrawCardType.TICKET_GOLD_TEN;

            RequsetDrawCard((int)CommonKind.ten, action);
        }
        else
        {
            // gold_left counts remaining paid ten-draws; at 0 the limit alert is shown.
            if (_retChKaInfo.gold_left >= 1)
            {
                if (UserManager.Instance.UserInfo.gold >= _commonData.ten_gold_price)
                {
                    _phpDrawCardType = PhpDrawCardType.GOLD_TEN;

                    RequsetDrawCard((int)CommonKind.ten, action);
                }
                else
                {
                    ShopTool.DoubleConfirmOpenAddGold();
                }
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_operate_limit_05");
            }
        }
    }

    /// <summary>
    /// 钻石 抽卡 1 次
    /// </summary>
    public void DiamondDrawCardOne(System.Action<RetChka> action, System.Action jumoToOtherViewAction = null)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // Priority order is free diamond draw, then gem token, then paid diamonds.
        if (_retChKaInfo.ticket_free_num > 0)
        {
            _phpDrawCardType = PhpDrawCardType.FREE_DIA_ONE;

            RequsetDrawCard((int)CommonKind.gem_one, action);
        }
        else
        {
            var itemData = BagManager.Instance.GetItemDataByTid(_commonData.gem_token_id);
            if (itemData.num > 0)
            {
                _phpDrawCardType = PhpDrawCardType.TICKET_DIA_ONE;

                RequsetDrawCard((int)CommonKind.gem_one, action);
            }
            else
            {
                if (_retChKaInfo.gem_sigle_left > 0)
                {
                    if (_retChKaInfo.gem_use_num <= 0) //砖石抽卡折扣使用次数
                    {
                        // While the discount is unused, the balance is checked against
                        // one_gem_price times first_airtravel_halfprice.
                        if (UserManager.Instance.UserInfo.ticket >= _commonData.one_gem_price * _commonData.first_airtravel_halfprice)
                        {
                            _phpDrawCardType = PhpDrawCardType.DIA_ONE;

                            RequsetDrawCard((int)CommonKind.gem_one, action);
                            // Cost is reported when the request is sent, before any reply, and
                            // always at the full one_gem_price even when the discounted check
                            // applied.
                            PhpCountManager.Instance.DiamondCost((int)ERecuQuesCostSiteType.Get_Hero, _commonData.one_gem_price);
                        }
                        else
                        {
                            // The optional callback runs before the charge view opens, so the
                            // caller can leave its own view first.
                            if (jumoToOtherViewAction != null)
                            {
                                jumoToOtherViewAction();
                            }
                            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
                        }
                    }
                    else
                    {
                        if (UserManager.Instance.UserInfo.ticket >= _commonData.one_gem_price)
                        {
                            _phpDrawCardType = PhpDrawCardType.DIA_ONE;

                            RequsetDrawCard((int)CommonKind.gem_one, action);
                            PhpCountManager.Instance.DiamondCost((int)ERecuQuesCostSiteType.Get_Hero, _commonData.one_gem_price);
                        }
                        else
                        {
                            if (jumoToOtherViewAction != null)
                            {
                                jumoToOtherViewAction();
                            }
                            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
                        }
                    }
                }
                else
                {
                    AlertPup.Instance().AlertOfTextID("Tips_operate_limit_05");
                }
            }
        }
    }

    /// <summary>
    /// 钻石 抽卡 10 次
    /// </summary>
    public void DiamondDrawCardTen(System.Action<RetChka> action, System.Action jumoToOtherViewAction = null)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        var itemData = BagManager.Instance.GetItemDataByTid(_commonData.gem_token_id);
        // Ten tokens are needed; fewer tokens fall through to paid diamonds.
        if (itemData.num >= 10)
        {
            _phpDrawCardType = PhpDrawCardType.TICKET_DIA_TEN;

            RequsetDrawCard((int)CommonKind.gem_ten, action);
        }
        else
        {
            if (_retChKaInfo.gem_left >= 1)
            {
                // A false ten_gem_flag means the discounted ten-draw price is checked.
                if (!_retChKaInfo.ten_gem_flag)
                {
                    if (UserManager.Instance.UserInfo.ticket >= _commonData.ten_gem_price * _commonData.first_airtravel_halfprice)
                    {
                        _phpDrawCardType = PhpDrawCardType.DIA_TEN;

                        RequsetDrawCard((int)CommonKind.gem_ten, action);
                        // The full ten_gem_price is reported even when the discounted check
                        // applied.
                        PhpCountManager.Instance.DiamondCost((int)ERecuQuesCostSiteType.Get_Hero, _commonData.ten_gem_price);
                    }
                    else
                    {
                        if (jumoToOtherViewAction != null)
                        {
                            jumoToOtherViewAction();
                        }
                        WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
                    }
                }
                else
                {
                    if (UserManager.Instance.UserInfo.ticket >= _commonData.ten_gem_price)
                    {
                        _phpDrawCardType = PhpDrawCardType.DIA_TEN;

                        RequsetDrawCard((int)CommonKind.gem_ten, action);
                        PhpCountManager.Instance.DiamondCost((int)ERecuQuesCostSiteType.Get_Hero, _commonData.ten_gem_price);
                    }
                    else
                    {
                        if (jumoToOtherViewAction != null)
                        {
                            jumoToOtherViewAction();
                        }
                        WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
                    }
                }
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_operate_limit_05");
            }
        }
    }

    /// <summary>
    /// 请求抽卡
    /// </summary>
    private void RequsetDrawCard(int typeId, System.Action<RetChka> action)
    {
        ReqChka reqChka = new ReqChka();
        reqChka.kind = typeId;
        // During guide step 10012 the saved guide record is attached to the request.
        if (Guide.isStart && Guide.Instance.nowIndex == 10012)
        {
            reqChka.guide_node = UserManager.Instance.GetGuideSaveRecord();
        }
        DOAService.Instance.CallRemote<ReqChka>(Command.REQ_CK, reqChka, Command.RET_CK, msg =>
        {
            var retChKa = ProtobufHelper.DeSerialize<RetChka>(msg);
            // The caller's callback runs before the stats are collected, so it sees the reply
            // first.
            action(retChKa);
            var itemList = new List<int>();
            for (int i = 0; i < retChKa.items.Count; i++)
            {
                // Entries with flag 0 are heroes and count only when heroid is positive; every
                // other entry contributes its itemid.
                if (retChKa.items[i].flag == 0)
                {
                    if (retChKa.items[i].heroid > 0)
                    {
                        itemList.Add(retChKa.items[i].heroid);
                    }
                }
                else
                {
                    itemList.Add(retChKa.items[i].itemid);
                }
            }
            
            // Uses the stat type current when the reply arrives, not necessarily the one set when
            // this request was sent.
            PhpCountManager.Instance.DrawCard((int)_phpDrawCardType, itemList);
            
        });
    }

    #region 获取摇卡背景颜色

    /// <summary>
    /// Careers 1 to 4 map to dark red, orange, green and blue outlines; any other id gives black.
    /// For example, 4 returns (0,111,175).
    /// </summary>
    public Color32 GetOutLineColor(int careerId)
    {
        Color32 outLineColor = Color.black;
        switch (careerId)
        {
            case 1:
                outLineColor = new Color32(150, 0, 0, 255);
                break;
            case 2:
                outLineColor = new Color32(159, 67, 0, 255);
                break;
            case 3:
                outLineColor = new Color32(21, 82, 7, 255);
                break;
            case 4:
                outLineColor = new Color32(0, 111, 175, 255);
                break;
            default:
                outLineColor = Color.black;
                break;
        }
        return outLineColor;
    }

    /// <summary>
    /// Lighter counterparts of the outline colors for careers 1 to 4, and black otherwise. For
    /// example, 1 returns (255,122,122).
    /// </summary>
    public Color32 GetGradientButtonColor(int careerId)
    {
        Color32 outLineColor = Color.black;
        switch (careerId)
        {
            case 1:
                outLineColor = new Color32(255, 122, 122, 255);
                break;
            case 2:
                outLineColor = new Color32(255, 173, 77, 255);
                break;
            case 3:
                outLineColor = new Color32(131, 242, 106, 255);
                break;
            case 4:
                outLineColor = new Color32(65, 186, 255, 255);
                break;
            default:
                outLineColor = Color.black;
                break;
        }
        return outLineColor;
    }

    #endregion
}

/// <summary>
/// A level and its hero ids, used only to sort levels and take set differences in
/// GetDiammondHeroDic.
/// </summary>
class DrawCardHeroData
{
    public int level;
    public List<int> heroIdList;
}
