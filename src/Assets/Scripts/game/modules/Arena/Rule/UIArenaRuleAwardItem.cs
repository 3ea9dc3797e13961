/*
 * Shows one row of the arena rule panel's daily rank rewards: a localized rank label and item
 * icons. Awake creates one goods prefab under each slot gathered into _goodRoot. SetData then
 * fills as many slots as there are reward entries and hides the rest.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using game.common.info.data;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.game.modules.Arena.Rule
{
    /// <summary>
    /// 竞技场排行奖励项
    /// </summary>
    public class UIArenaRuleAwardItem : MonoBehaviour
    {
        private Text _rankName;
        /// <summary>
        /// Filled by InitAllChildren from children named with the "GoodRoot_" prefix. _goodList[i]
        /// always sits under _goodRoot[i].
        /// </summary>
        [UIListAttribute("GoodRoot_", 1, 6)]
        private List<GameObject> _goodRoot;

        private List<UIItemHead> _goodList = new List<UIItemHead>();
        private void Awake()
        {
            // Must run before the loop, because the loop reads _goodRoot, which this call fills.
            this.InitAllChildren();
            _rankName = PublicTools.FindChild(gameObject, "Text_rule_pmjl_1").GetComponent<Text>();
            for (int i = 0; i < _goodRoot.Count; i++)
            {
                //获得UIGoodsPrefabNew.prefab这个预设体并实例化
                var uiObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true).AddComponent<UIItemHead>();
                //将找到的UIGoodsPrefabNew预设体保存在该类型的列表中
                _goodList.Add(uiObj);
                uiObj.transform.SetParent(_goodRoot[i].transform, false);
            }
        }

        public void SetData(PvpRewardRankObj rankAward)
        {
            _rankName.text = TextCsv.Load("UI_pvp_rule6", rankAward.rank_name);
            // Entries beyond the number of slots are not shown.
            for (int i = 0; i < _goodRoot.Count; i++)
            {
                //根据PvpRewardRankObj配表的RankData.rank_reward_everyday字段保存的数据长度，来激活窗口，
                if (i < rankAward.rank_reward_everyday.Length)
                {
                    _goodRoot[i].SetActive(true);

                    // Each reward string is split on '%', and its first two parts are converted to
                    // int in that order. For example, "1001%5" becomes ItemData(1001, 5).
                    // Convert.ToInt32 throws if either part is not a number.
                    var awardKeyValue = rankAward.rank_reward_everyday[i].Split('%');
                    var good = new ItemData(Convert.ToInt32(awardKeyValue[0]), Convert.ToInt32(awardKeyValue[1]));

                    //根据字符串分割后的数据类型转换为ItemData所需类型在传过去
                    _goodList[i].SetItemInfo(good, true, true);
                }
                else
                {
                    // A slot with no matching reward entry is hidden, so a shorter list leaves no
                    // stale icons from an earlier SetData.
                    _goodRoot[i].SetActive(false);
                }
            }

        }
    }
}
