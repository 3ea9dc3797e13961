/*
 * Shows the trial rules panel. Awake loads the TowerRewardRankObj table once. Each Open refreshes
 * the player's rank line and the reward list for that rank from TrialManager.SelfRankData. The
 * bracket rows and rule text are built only on the first Open and kept afterwards. Close scrolls
 * back to the top for the next Open.
 */
using System;
using UnityEngine;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using UnityEngine.UI;
using System.Collections.Generic;
using game.common;
using System.Text;

public class UITrialRuleView : jalvonia.game.common.ui.ViewBase
{
    private Text _playerRankText;
    private SuperList _canGetSuperList;
    private Text _battleRuleText;
    private LayoutElement _rankRuleFrame;

    /// <summary>
    /// Hidden template, cloned once for each shown bracket row.
    /// </summary>
    private GameObject _rankAwakePrefab;
    private GameObject _rankAwarkRoot;
    private RectTransform _rankAwrdTop;
    private LayoutElement _rankAwardFrame;

    private Text Text_rule_dqpm;
    private Text Text_rule_zdgz_title;
    private Text Text_rule_pmjl_title;
    private ScrollRect _scrollRect;

    private CanvasGroup _cg;

    private ArenaAwardModel _ruleData;

    private List<TowerRewardRankObj> _awardRankList;

    /// <summary>
    /// Stays true until the first InitView and guards InitStaticData, so rows are never cloned
    /// twice.
    /// </summary>
    private bool _isFirst;

    private MsgPb.RetCliSelfRank _selfRankData;

    // Use this for initialization
    void Awake () {
        _playerRankText = PublicTools.FindChild(this.gameObject, "Text_rule_pm").GetComponent<Text>();
        _canGetSuperList = PublicTools.FindChild(this.gameObject, "PlayerCanGet").GetComponent<SuperList>();
        _battleRuleText = PublicTools.FindChild(this.gameObject, "Text_rule_zdgz").GetComponent<Text>();
        _rankRuleFrame = PublicTools.FindChild(this.gameObject, "Panel_rule_zdgz").GetComponent<LayoutElement>();

        _rankAwakePrefab = PublicTools.FindChild(this.gameObject, "Panel_rule_pmjl_item");
        _rankAwakePrefab.SetActive(false);
        _rankAwarkRoot = PublicTools.FindChild(this.gameObject, "Image_rule_pmjl_bg");
        _rankAwardFrame = PublicTools.FindChild(this.gameObject, "Panel_rule_pmjl").GetComponent<LayoutElement>();

        Text_rule_dqpm = PublicTools.FindChild(this.gameObject, "Text_rule_dqpm").GetComponent<Text>();
        Text_rule_dqpm.text = TextCsv.Load("UI_pvp_rule1");
        Text_rule_zdgz_title = PublicTools.FindChild(this.gameObject, "Text_rule_zdgz_title").GetComponent<Text>();
        Text_rule_zdgz_title.text = TextCsv.Load("UI_pvp_rule2");
        Text_rule_pmjl_title = PublicTools.FindChild(this.gameObject, "Text_rule_pmjl_title").GetComponent<Text>();
        Text_rule_pmjl_title.text = TextCsv.Load("UI_pvp_rule5");

        _cg = PublicTools.FindChild(this.gameObject, "Content").GetComponent<CanvasGroup>();

        _awardRankList = StaticData.GetList<TowerRewardRankObj>();

        _isFirst = true;

        _scrollRect = PublicTools.FindChild(this.gameObject, "ScrollView").GetComponent<ScrollRect>();
    }
	
	void Start () {
	
	}

	void Update () {
	
	}

    public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
    {
        _selfRankData = TrialManager.Instance.SelfRankData;

        InitDynamicData();
        InitView();
        base.Open(model);
    }

    public override void Close()
    {
        // 1 is the top of a vertical ScrollRect.
        _scrollRect.verticalNormalizedPosition = 1;
        base.Close();
    }

    private void InitView()
    {
        if (_isFirst)
            InitStaticData();

        _isFirst = false;
    }

    private void InitStaticData()
    {
        for (int i = 0; i < _awardRankList.Count; i++)
        {
            // Only rows with is_show get a visible row, while GetRankAwardByRank still looks at
            // every row.
            if (_awardRankList[i].is_show)
            {
                GameObject go = GameObject.Instantiate(_rankAwakePrefab);
                go.SetActive(true);
                go.GetComponent<UITrialRuleAwardItem>().SetData(_awardRankList[i]);
                go.transform.SetParent(_rankAwarkRoot.transform, false);
            }
        }

        StringBuilder sb = new StringBuilder();
        // Joins the six localized lines UI_tower_rule_explain1 to UI_tower_rule_explain6, each
        // followed by a newline.
        for (int i = 1; i <= 6; i++)
        {
            sb.Append(TextCsv.Load("UI_tower_rule_explain" + i) + "\n");
        }

        _battleRuleText.text = sb.ToString();

        // The rebuild runs now so that sizeDelta already holds the content height when it is read
        // below. Without it, the height read would be the one from before the rows and text were
        // added.
        LayoutRebuilder.ForceRebuildLayoutImmediate(_rankAwarkRoot.transform as RectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(_battleRuleText.transform as RectTransform);

        // Each frame is 50 units taller than its content. Example: content 400 high gives a
        // preferredHeight of 450.
        _rankAwardFrame.preferredHeight = 50 + _rankAwarkRoot.GetComponent<RectTransform>().sizeDelta.y;
        _rankRuleFrame.preferredHeight = 50 + _battleRuleText.GetComponent<RectTransform>().sizeDelta.y;
    }

    private void InitDynamicData()
    {
        // A rank of zero or below means not ranked. The prefix is followed by the not-ranked text,
        // and GetRankAwardByRank returns an empty list.
        if (_selfRankData.rank <= 0)
        {
            _playerRankText.text = TextCsv.Load("UI_Trial_integralRank") + TextCsv.Load("UI_pvp_weishangbang");
        }
        else
        {
            _playerRankText.text = TextCsv.Load("UI_Trial_integralRank") + _selfRankData.rank;
        }
        

        _canGetSuperList.Init<ItemCell>();
        _canGetSuperList.SetData(GetRankAwardByRank(_selfRankData.rank));
        // Scrolling is disabled, so the reward items stay fixed.
        _canGetSuperList.GetComponent<SuperScrollRect>().enabled = false;
    }

    private List<game.common.info.data.ItemData> GetRankAwardByRank(int rank)
    {
        List<game.common.info.data.ItemData> data = new List<game.common.info.data.ItemData>();

        for (int i = 0; i < _awardRankList.Count; i++)
        {
            // Uses the first row in table order whose rank_tower is at least rank, then stops the
            // loop. Example: thresholds 1, 3 and 10 in that order with rank 2 pick the row with 3.
            // A rank above every threshold gives an empty list.
            if (rank > 0 && rank <= _awardRankList[i].rank_tower)
            {
                string[] awardArr = _awardRankList[i].rank_reward_everyday;
                foreach (string id in awardArr)
                {
                    string[] temp = id.Split('%');
                    game.common.info.data.ItemData item = new game.common.info.data.ItemData(Convert.ToInt32(temp[0]), Convert.ToInt32(temp[1]));
                    data.Add(item);
                }
                break;
            }
        }

        return data;
    }
}
