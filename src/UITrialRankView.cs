/*
 * Builds the trial ranking panel from TrialManager's cached rank data. Open turns the server items
 * into TrialRankData rows and merges in the player's own row, using the floor and score from the
 * panel model. It then re-sorts and renumbers the rows, hands them to the SuperList and fills the
 * player's rank label. Clicking a row asks the server for that user's detail and opens a detail
 * panel built from the row and the reply. Two EventBus events move the view out to the panel layer
 * and back to its saved parent, so hide must come before show.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.network;
using game.common;
using MsgPb;

public class UITrialRankView : jalvonia.game.common.ui.ViewBase {
    private SuperList _superList;
    private Transform _root;
    private Text _myRankText;
    private Text _myRank;
    private RetCliRank _rankData;
    private Text _nobodyText;

    /// <summary>
    /// Rows in their final order. SuperList cell indexes point into this list, and it is cleared
    /// and rebuilt on every Open.
    /// </summary>
    private List<TrialRankData> rankItemList = new List<TrialRankData>();
    private TrialRankModel _model;
    /// <summary>
    /// Read by InitView as the player's 1-based position after renumbering.
    /// </summary>
    private int _rankIndex;
    /// <summary>
    /// Number of rows the server sent, counted before the player's row is merged in. InitView shows
    /// the player's number only up to this value.
    /// </summary>
    private int maxRank;

    // Use this for initialization
    void Awake () {
        _superList = PublicTools.FindChild(this.gameObject, "ScrollView").GetComponent<SuperList>();
        _myRankText = PublicTools.FindChild(this.gameObject, "Text_ranking_pm").GetComponent<Text>();
        _myRank = PublicTools.FindChild(this.gameObject, "Text_ranking_pm_num").GetComponent<Text>();
        _nobodyText = PublicTools.FindChild(this.gameObject, "Text_nobody").GetComponent<Text>();
        _nobodyText.text = TextCsv.Load("UI_tower_rank_empty");

        EventBus.Instance.Add("TrialShowRankView", TrialShowRankView);
        EventBus.Instance.Add("TrialHideRankView", TrialHideRankView);

        _superList.CellClickIndexHandle = CellClickIndexHandle;
    }
    
    private void CellClickIndexHandle(int index){
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

        MsgPb.reqDetail sendData = new reqDetail();
        sendData.userid = rankItemList[index].userId;
        // The reply lambda reads rankItemList[index] when it runs, so it uses whatever the list
        // holds at that moment. Name, hero id, rank and score come from the row; level, power,
        // sign, guild and heroes come from the reply.
        jalvonia.game.common.network.DOAService.Instance.CallRemote(game.common.Command.REQ_DETAIL, sendData, game.common.Command.RET_DETAIL, msg =>
        {
            MsgPb.retDetail rets = ProtobufHelper.DeSerialize<MsgPb.retDetail>(msg);
            RankDetial rank = new RankDetial();
            rank.id = rankItemList[index].HeroId;
            rank.lv = rets.level;
            rank.name = rankItemList[index].Name;
            rank.power = rets.power;
            rank.rank = rankItemList[index].Rank.ToString();
            rank.sign = rets.sign;

            rank.integral = rankItemList[index].score;
            // A null or empty guild name falls back to a localized text.
            rank.guild = !string.IsNullOrEmpty(rets.guildname) ? rets.guildname : TextCsv.Load("Localize_Text_Manual_Replace_116");

            for (int i = 0; i < rets.heros.Count; i++)
            {
                ArenaHeroData data = new ArenaHeroData();
                data.heroID = rets.heros[i].hero;
                data.iconName = game.modules.fashion.FashionTools.GetHeroDefaultFashionFromConfig(rets.heros[i].hero).HeadIcon;
                data.lv = rets.heros[i].lv;
                data.star = rets.heros[i].star;
                data.quality = rets.heros[i].quality;
                rank.heroDataList.Add(data);
            }

            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.TrialRankDetail, rank);
        });
    }

	void Start () {
	
	}

	void Update () {
	
	}

    public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
    {
        _model = model as TrialRankModel;
        // Must run before InitView, which reads rankItemList, _rankIndex and maxRank as filled
        // here.
        RetRankData();
        InitView();
        base.Open(model);
    }

    public override void Close()
    {
        _superList.Clear();
        base.Close();
    }

    private void RetRankData()
    {
        _rankData = TrialManager.Instance.RankData;

        rankItemList.Clear();
        maxRank = _rankData.items.Count;

        for (int i = 0; i < _rankData.items.Count; i++)
        {
            TrialRankData rankInfo = new TrialRankData();
            rankInfo.userId = _rankData.items[i].userid;
            rankInfo.Rank = i + 1;
            // The hero id is looked up from the icon id through the UserHeadObj static data, and
            // the head icon comes from that hero's default fashion.
            rankInfo.HeroId = StaticData.GetData<UserHeadObj>(_rankData.items[i].icon).head_hero_id;
            rankInfo.Name = _rankData.items[i].name;
            rankInfo.floorNum = _rankData.items[i].floor;
            rankInfo.score = _rankData.items[i].score;
            rankInfo.headIcon = game.modules.fashion.FashionTools.GetHeroDefaultFashionFromConfig(rankInfo.HeroId).HeadIcon;
            rankItemList.Add(rankInfo);
        }

        // The player's row is matched by charid. When it is found, its floor and score are
        // replaced with the model's values, which can change its place, so the list is sorted
        // again.
        TrialRankData myInfo = rankItemList.Find(x => x.userId == jalvonia.game.common.manager.UserManager.Instance.UserInfo.charid);
        if (myInfo != null)
        {
            myInfo.floorNum = _model.floorNum;
            myInfo.score = _model.score;
            SortRankList(rankItemList);
        }
        else if (_rankData.rank_mine > 0)
        {
            // The player is ranked but not in the server list. A row is built from UserManager
            // data and the model's floor and score, then appended and sorted into place. The Rank
            // set here is overwritten by the renumbering below.
            TrialRankData rankInfo = new TrialRankData();
            rankInfo.userId = jalvonia.game.common.manager.UserManager.Instance.UserInfo.charid;
            rankInfo.Rank = _rankData.rank_mine;
            rankInfo.HeroId = StaticData.GetData<UserHeadObj>(jalvonia.game.common.manager.UserManager.Instance.UserInfo.icon).head_hero_id;
            rankInfo.Name = jalvonia.game.common.manager.UserManager.Instance.UserInfo.charname;
            rankInfo.floorNum = _model.floorNum;
            rankInfo.score = _model.score;
            rankInfo.headIcon = game.modules.fashion.FashionTools.GetHeroDefaultFashionFromConfig(rankInfo.HeroId).HeadIcon;
            rankItemList.Add(rankInfo);
            SortRankList(rankItemList);

            // Trims the list back to 50 rows after the append by dropping the lowest sorted row,
            // which can be the player's own. Example: 50 server rows and a player score below all
            // of them means row 51 is dropped and _rankIndex stays 0.
            if (rankItemList.Count > 50)
            {
                rankItemList.RemoveAt(rankItemList.Count - 1);
            }
        }

        // Ranks are renumbered by position after sorting, so the server's order only sets the
        // starting layout. _rankIndex is reset to 0 and is only set when the player is in the
        // list.
        _rankIndex = 0;
        for (int i = 0; i < rankItemList.Count; i++)
        {
            rankItemList[i].Rank = i + 1;
            if (rankItemList[i].userId == jalvonia.game.common.manager.UserManager.Instance.UserInfo.charid)
            {
                _rankIndex = i + 1;
            }
        }

        if (rankItemList.Count == 0)
        {
            _nobodyText.gameObject.SetActive(true);
        }
        else
        {
            _nobodyText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sorts by score descending and, for equal scores, by floor descending. Fully equal rows
    /// compare as equal, so their order is not stable.
    /// </summary>
    private void SortRankList(List<TrialRankData> rankItemList)
    {
        rankItemList.Sort(delegate(TrialRankData x, TrialRankData y)
        {
            //判断大小
            if (x.score >= y.score)
            {
                //积分相同，判断层数
                if (x.score == y.score)
                {
                    // Example: x has score 100 and floor 5, y has score 100 and floor 3, so the
                    // result is -1 and x is placed first.
                    if (x.floorNum >= y.floorNum)
                    {
                        if (x.floorNum == y.floorNum)
                            return 0;
                        else
                            return -1;
                    }

                    return 1;
                }
                return -1;
            }

            return 1;
        });
    }

    private void InitView()
    {
        _superList.SetData(rankItemList);
        _myRankText.text = TextCsv.Load("UI_ranking");

        // Example: the server sent 30 rows and the player's appended row sorts last at 31. Since
        // 31 > maxRank, the not-ranked text is shown even though the row is listed.
        if (_rankIndex > 0 && _rankIndex <= maxRank)
        {
            _myRank.text = _rankIndex.ToString();
        }
        else
        {
            _myRank.text = TextCsv.Load("UI_pvp_weishangbang");
        }
    }

    private void TrialHideRankView(SimpleEvent se)
    {
        // Saves the current parent so TrialShowRankView can restore it. Passing worldPositionStays
        // false keeps the local layout values.
        _root = this.transform.parent;
        this.transform.SetParent(jalvonia.game.common.manager.DOALayerManager.Instance.PanelLayer.transform, false);
    }

    private void TrialShowRankView(SimpleEvent se)
    {
        // If no hide event came first, _root is still null and the view is moved to the scene
        // root.
        this.transform.SetParent(_root, false);
    }
}
