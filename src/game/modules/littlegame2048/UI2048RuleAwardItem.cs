/*
 * Shows one reward tier in the 2048 rules panel: its condition text and up to one item icon per
 * GoodRoot_ slot. Init must run before SetData, since it binds the slot list and finds the
 * condition text. SetData then asks CreateGoods how many slots to use and fills that many icons
 * from the award's items.
 */
using game.common.info.data;
using Assets.Scripts.lib.gameObjectFactory;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.littlegame2048
{
    /// <summary>
    /// 游戏规则奖励item
    /// </summary>
    public class UI2048RuleAwardItem : MonoBehaviour
    {
        private Text conditionTxt;

        [UIList("GoodRoot_", 1, 5, false)]
        private List<GameObject> _goodRoot;

        /// <summary>
        /// 道具集合
        /// </summary>
        private List<UIItemHead> _goodList = new List<UIItemHead>();
        #region api
        public void Init()
        {
            MonBehaviourExtension.InitAllChildren(this);
            conditionTxt = transform.FindChild("Text_condition").GetComponent<Text>();
        }

        public void SetData(AwardUnit award)
        {
            conditionTxt.text = award.award_desc;
            int _length = this.CreateGoods(award.items.Count);
            for (int i = 0; i < _length; i++)
            {
                ItemData item = new ItemData(award.items[i].item_id, award.items[i].item_num);
                this._goodList[i].SetItemInfo(item, true, true);
            }
        }
        #endregion

        /// <summary>
        /// 创建道具根节点
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private int CreateGoods(int num)
        {
            // Creates only the missing icons, parents each to the slot at its index, and hides
            // unused slots. E.g. 3 items with 5 slots and no icons yet creates 3 icons and shows
            // slots 0 to 2; a later award of 2 items reuses them and hides slot 2. Items beyond
            // the slot count are not shown.
            var __actualCount = Math.Min(num, _goodRoot.Count);
            if (_goodList.Count < __actualCount)
            {
                int __needCreateNum = __actualCount - _goodList.Count;
                for (int i = 0; i < __needCreateNum; i++)
                {
                    GameObject __go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefab.prefab", null, true);
                    this._goodList.Add(__go.AddComponent<UIItemHead>());
                    __go.transform.SetParent(this._goodRoot[this._goodList.Count - 1].transform, false);
                }
            }
            for (int i = 0; i < this._goodRoot.Count; i++)
            {
                this._goodRoot[i].SetActive(i < __actualCount);
            }
            return __actualCount;
        }
    }
}
