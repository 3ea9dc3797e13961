/*
 * Displays one row of a rank reward table: a rank label plus reward icons, read from the
 * DwaRewardRankObj entry whose ID is stored in id. Awake creates one goods item under each award
 * slot, and Start marks the row ready. Both Start and SetData call Refresh, which does nothing
 * until id is nonzero and Start has run, so SetData may be called right after instantiation. Ranks
 * 1 to 3 show an image; any other rank shows text built from the preceding entry's rank.
 */
using UnityEngine;
using UnityEngine.UI;
using game.common;
using System.Collections.Generic;

namespace game.modules.ladder.ui
{
    public class UIDWARuleItemPrefab : MonoBehaviour
    {
        [UIList("award_", 1, 3)]
        public List<GameObject> Awards;

        /// <summary>
        /// Filled in Awake with one UIItem per entry of Awards, in the same order; Refresh shows or
        /// hides them by index.
        /// </summary>
        public List<UIItem> _AwardItems = new List<UIItem>();

        [UIChild("Image_ranking")]
        public GameObject ImgRanking;

        [UIChild("Text_ranking")]
        public Text TxtRanking;


        /// <summary>
        /// Zero means no data yet, and Refresh skips all work for it.
        /// </summary>
        public int id = 0;
        bool started = false;
        void Awake()
        {
            this.InitAllChildren();

            for (int i = 0; i < Awards.Count; i++)
            {
                // Each slot gets its own goods prefab instance, parented without keeping world
                // position so it takes the slot's local layout.
                var go = Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                go.transform.SetParent(Awards[i].transform, false);
                UIItem item = go.GetComponent<UIItem>();
                _AwardItems.Add(item);
            }

        }

        void Start()
        {
            started = true;
            Refresh();
        }

        public void SetData(int id)
        {
            this.id = id;
            Refresh();
        }

        void Refresh()
        {
            if (id != 0 && started)
            {
                var data = StaticData.GetData<DwaRewardRankObj>(id);
                if (data.rank_dwa == 1)
                {
                    TxtRanking.gameObject.SetActive(false);
                    ImgRanking.SetActive(true);
                    TextureUtil.SetImageWithPng(ImgRanking, "ranking_first", GameUIPath.Common);
                }
                else if (data.rank_dwa == 2)
                {
                    TxtRanking.gameObject.SetActive(false);
                    ImgRanking.SetActive(true);
                    TextureUtil.SetImageWithPng(ImgRanking, "ranking_second", GameUIPath.Common);
                }
                else if (data.rank_dwa == 3)
                {
                    TxtRanking.gameObject.SetActive(false);
                    ImgRanking.SetActive(true);
                    TextureUtil.SetImageWithPng(ImgRanking, "ranking_third", GameUIPath.Common);
                }
                else
                {
                    TxtRanking.gameObject.SetActive(true);
                    ImgRanking.SetActive(false);
                    // Rows past third describe a range. If the entry for id - 1 has rank 10 and
                    // this one has rank 20, the text gets 11 and 20. If the preceding rank were
                    // 19, then 20 is not less than 20, so the single-rank text gets 20.
                    int previousID = id - 1;
                    var previousObj = StaticData.GetData<DwaRewardRankObj>(previousID);
                    if (previousObj.rank_dwa + 1 < data.rank_dwa)
                    {
                        TxtRanking.text = TextCsv.Load("Localize_Text_Manual_Replace_94", previousObj.rank_dwa + 1, data.rank_dwa);
                    }
                    else
                    {
                        TxtRanking.text = TextCsv.Load("Localize_Text_Manual_Replace_95", data.rank_dwa);
                    }
                }

                var rewards = GetRewards();
                // Rewards beyond the slot count are not shown, and slots beyond the reward count
                // are hidden.
                for (int i = 0; i < _AwardItems.Count; i++)
                {
                    UIItem item = _AwardItems[i];
                    if (i < rewards.Count)
                    {
                        item.gameObject.SetActive(true);
                        item.SetItemInfo(rewards[i]);
                        game.modules.operateactivity.oacandies.UIOACandiesItemTipFix itemTip = item.gameObject.GetComponent<game.modules.operateactivity.oacandies.UIOACandiesItemTipFix>();
                        // The tip component is added once per item and reused on later refreshes,
                        // with ItemID reset on every refresh.
                        if (itemTip == null)
                        {
                            itemTip = item.gameObject.AddComponent<game.modules.operateactivity.oacandies.UIOACandiesItemTipFix>();
                        }
                        itemTip.ItemID = rewards[i].itemid;
                    }
                    else
                    {
                        item.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Each reward string is split on '%' into two integers for ItemData, so "1001%5" gives
        /// ItemData(1001, 5). A string without '%' or with non-numeric parts throws. A missing
        /// entry yields an empty list.
        /// </summary>
        private List<game.common.info.data.ItemData> GetRewards()
        {
            List<game.common.info.data.ItemData> awards = new List<game.common.info.data.ItemData>();
            var data = StaticData.GetData<DwaRewardRankObj>(id);
            if (data != null)
            {
                for (int i = 0; i < data.rank_reward_everyday.Length; i++)
                {
                    string award = data.rank_reward_everyday[i];
                    string[] peices = award.Split('%');
                    game.common.info.data.ItemData item = new game.common.info.data.ItemData(int.Parse(peices[0]), int.Parse(peices[1]));
                    awards.Add(item);
                }
            }

            return awards;
        }

    }
}
