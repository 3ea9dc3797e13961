/*
 * A list cell for one ranking row, showing the hero head icon, rank, name, level, island count and
 * score of a SwimmingPoolPartyRankItem. SetData stores the item and refreshes every field on each
 * call, so a reused cell shows its new row.
 */
using Assets.Scripts.lib.superList;
using game.common;
using game.modules;
using UnityEngine;
using UnityEngine.UI;

public class UISwimmingRankingItemCell : SuperListCell 
{
    private MsgPb.SwimmingPoolPartyRankItem rankData;
    [UIChild("Text_tranking_pm")]
    private Text _rank;
    [UIChild("Text_tranking_mz")]
    private Text _name;
    [UIChild("Text_tranking_dj")]
    private Text _level;
    [UIChild("Text_tranking_fps")]
    private Text _duckweekNum;
    [UIChild("Text_tranking_sj")]
    private Text _integralText;
    [UIChild("Image_tranking_hero")]
    private GameObject _heroImage;


	void Awake ()
    {
        this.InitAllChildren();
    }

	// Use this for initialization
	void Start () 
    {

	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public override bool SetData(object _data)
    {
        rankData = _data as MsgPb.SwimmingPoolPartyRankItem;
        InitView();
        return base.SetData(_data);
    }

    private void InitView()
    {
        // The row's icon id is looked up in the UserHeadObj table to get the image name.
        TextureUtil.SetImageWithPng(_heroImage, StaticData.GetData<UserHeadObj>(rankData.icon).user_head_icon, GameUIPath.GoodsIcon);
        _rank.text = TextCsv.Load("UI_pvp_rule6", rankData.rank);
        _name.text = rankData.name;
        _level.text = rankData.level.ToString();
        _duckweekNum.text = rankData.island_cnt.ToString();
        _integralText.text = rankData.score.ToString();
    }
}
