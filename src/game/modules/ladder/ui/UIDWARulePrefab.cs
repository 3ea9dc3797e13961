/*
 * Builds the reward rank rule view. Start sets the rule text and clones the template row once per
 * DwaRewardRankObj entry under Root, passing each entry's ID to UIDWARuleItemPrefab.SetData. The
 * close button plays a sound and goes back.
 */
using UnityEngine;
using UnityEngine.UI;
using game.common;
using System.Collections.Generic;
using game.common.ui.events;

namespace game.modules.ladder.ui
{
    public class UIDWARulePrefab : LadderViewBase
    {
        [UIChild("Panel_ranking_single")]
        public GameObject ItemPrefab;

        [UIChild("Text_basic_single")]
        public Text ruleText;

        [UIChild("Panel_rank")]
        public Transform Root;

        [UIChild("btn_close")]
        public GameObject CloseBtn;

        void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(CloseBtn).onClick += (go) =>
            {

                SoundPlay.Instance.PlayEffectByID((int)SoundType.OpenWindow);
                Back();
            };
        }

        // Use this for initialization
        void Start()
        {
            ruleText.text = TextCsv.Load("dwa_currency_66");
            List<DwaRewardRankObj> objs = StaticData.GetList<DwaRewardRankObj>();
            for (int i = 0; i < objs.Count; i++)
            {
                var item = GameObject.Instantiate<GameObject>(ItemPrefab);
                item.transform.SetParent(Root.transform, false);
                UIDWARuleItemPrefab rankItem = item.GetComponent<UIDWARuleItemPrefab>();
                rankItem.SetData(objs[i].ID);
            }

            // The template is hidden only after cloning, so the clones keep its active state while
            // the template itself is not displayed.
            ItemPrefab.gameObject.SetActive(false);

        }
    }
}
