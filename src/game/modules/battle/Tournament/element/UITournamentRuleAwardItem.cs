/*
 * Shows one rank row in the rules award list: a rank text plus up to one reward slot per GoodRoot_
 * object. Awake gives each slot root its own item head. SetData fills as many slots as the award
 * has items and hides the rest.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.data;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.Tournament.element
{
    /// <summary>
    /// 擂台审判规则---排位奖励（子项）
    /// </summary>
    public class UITournamentRuleAwardItem : MonoBehaviour
    {
        [UIList("GoodRoot_", 1, 6)] private List<GameObject> _goodRoot;
        [UIChild("Text_rule_pmjl_1")] private Text Text_rule_pmjl_1;
        private readonly List<UIItemHead> _goodList = new List<UIItemHead>();
        private void Awake()
        {
            this.InitAllChildren();

            // Builds one item head per root, so _goodList[i] always sits under _goodRoot[i].
            for (var i = 0; i < _goodRoot.Count; i++)
            {
                var tempGo = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefab.prefab");
                _goodList.Add(tempGo.AddComponent<UIItemHead>());
                tempGo.transform.SetParent(_goodRoot[i].transform, false);
            }
        }

        public void SetData(TournamentRankingData rankAward)
        {
            //名次描述
            Text_rule_pmjl_1.text = TextCsv.Load("UI_pvp_rule6", rankAward.Ranking);
            for (var i = 0; i < _goodRoot.Count; i++)
            {
                // Items beyond the slot count are not shown. For example, 3 items fill slots 0–2
                // and hide the remaining roots.
                if (i < rankAward.itemdataList.Count)
                {
                    _goodRoot[i].SetActive(true);
                    _goodList[i].SetItemInfo(rankAward.itemdataList[i], true, true);
                }
                else
                {
                    _goodRoot[i].SetActive(false);
                }
            }
        }

    }
}
