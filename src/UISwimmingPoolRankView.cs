/*
 * Asks the server for page 0 of the swimming-pool party ranking when the panel opens, then fills a
 * summary of the player's own result and a scrolling list of ranked entries from the reply. Open
 * sends the request and calls base.Open at once. The reply callback stores the deserialized
 * message in rankData and only then calls InitView, so the texts and the list stay unfilled until
 * the reply arrives. Close clears the list before the base close.
 */
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui.model;

public class UISwimmingPoolRankView : ViewBase
{
    [UIChild("RankRoot")]
    private SuperList _rankSuperList;

    [UIChild("Text_ranking_grade_num")]
    private Text _myRankText;
    [UIChild("Text_ranking_obstacle_num")]
    private Text _myduckweekNumText;
    [UIChild("Text_ranking_time_num")]
    private Text _myIntegralText;

    private MsgPb.RetSwimmingPoolPartyRank rankData;

    void Awake()
    {
        this.InitAllChildren();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Open(PanelModelBase model)
    {
        MsgPb.ReqSwimmingPoolPartyRank protoData = new MsgPb.ReqSwimmingPoolPartyRank();
        protoData.page_nr = 0;
        jalvonia.game.common.network.DOAService.Instance.CallRemote<MsgPb.ReqSwimmingPoolPartyRank>(game.common.Command.REQ_SWIMMING_POOL_PARTY_RANK, protoData, game.common.Command.RET_SWIMMING_POOL_PARTY_RANK, (msg) => {
            rankData = jalvonia.game.common.network.ProtobufHelper.DeSerialize<MsgPb.RetSwimmingPoolPartyRank>(msg);
            InitView();
        });
        base.Open(model);
    }

    private void InitView()
    {
        InitPlayInfo();
        // InitPlayInfo and InitRank both read rankData, so they may only run after the reply has
        // set it.
        InitRank();
    }

    private void InitRank()
    {
        _rankSuperList.SetData<MsgPb.SwimmingPoolPartyRankItem>(rankData.items);
        // Scrolls the freshly filled list back to its first entry.
        _rankSuperList.DisplayIndex(0);
    }

    private void InitPlayInfo()
    {
        // A self_rank of 0 shows the not-ranked text; any other value is formatted into the rank
        // text, e.g. 7 fills the rank template with 7.
        if (rankData.self_rank == 0)
            _myRankText.text = TextCsv.Load("UI_pvp_weishangbang");
        else
            _myRankText.text = TextCsv.Load("UI_pvp_rule6", rankData.self_rank);
        _myIntegralText.text = rankData.score.ToString();
        _myduckweekNumText.text = rankData.island_cnt.ToString();
    }

    public override void Close()
    {
        _rankSuperList.Clear();
        base.Close();
    }
}
