/*
 * Fills one rank-bracket row of the rules panel: a localized title built from the bracket's
 * rank_name, and a fixed item list parsed from its daily reward strings.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using UnityEngine.UI;

public class UITrialRuleAwardItem : MonoBehaviour {
    private Text _rankName;
    private SuperList _superList;
    // Use this for initialization
    void Awake () {
        _rankName = PublicTools.FindChild(this.gameObject, "Text_rule_pmjl_1").GetComponent<Text>();
        _superList = PublicTools.FindChild(this.gameObject, "Content").GetComponent<SuperList>();
    }
	
	void Start () {
	
	}

	void Update () {
	
	}

    public void SetData(TowerRewardRankObj rankAward)
    {
        _rankName.text = TextCsv.Load("UI_pvp_rule6", rankAward.rank_name);
        List<game.common.info.data.ItemData> data = new List<game.common.info.data.ItemData>();
        for (int i = 0; i < rankAward.rank_reward_everyday.Length; i++)
        {
            // Each entry has the form "a%b", and both parts go through Convert.ToInt32, so a
            // missing '%' or a non-numeric part throws.
            string[] temp = rankAward.rank_reward_everyday[i].Split('%');
            game.common.info.data.ItemData item = new game.common.info.data.ItemData(Convert.ToInt32(temp[0]), Convert.ToInt32(temp[1]));
            data.Add(item);
        }

        _superList.Init<ItemCell>();
        _superList.SetData(data);

        // Scrolling is switched off, so the row shows its items as a fixed strip.
        _superList.GetComponent<SuperScrollRect>().enabled = false;
    }
}
