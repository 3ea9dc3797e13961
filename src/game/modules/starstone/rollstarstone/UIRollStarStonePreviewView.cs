/*
 * Shows, in two tabs, the items that the gold and diamond star stone rolls can drop. On the first
 * Open it reads the RollBoxSmallDropObj table once, collects distinct item ids for each preview
 * type, sorts them, and pins two specific item ids to the front of the diamond list. The tab
 * controller and Open both route to a gold or diamond handler, which hides the other panel and
 * binds its own list. The chosen tab index is kept for the next Open.
 */
namespace game.modules.starstone.rollstarstone
{
    using Assets.Scripts.lib.superList;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using jalvonia.game.common.ui.tabButton;
    using game.common;
    using game.common.info.data;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;

    public class UIRollStarStonePreviewView : ViewBase
    {
        [UIChild("btn_close")]
        private Button m_CloseBtn;
        [UIChild("Panel_item_cell")]
        private GameObject m_CellObj;
        [UIChild("Content_diamond")]
        private SuperList m_DiamondScrollView;
        [UIChild("Panel_diamond")]
        private GameObject m_DiamondAwardListPanel;
        [UIChild("Content_gold")]
        private SuperList m_GoldScrollView;
        [UIChild("Panel_gold")]
        private GameObject m_GoldAwardListPanel;
        private bool m_IsInfoInitialized;
        private List<ItemData> m_RollStarStoneDiamondItemList = new List<ItemData>();
        private List<ItemData> m_RollStarStoneGoldItemList = new List<ItemData>();
        private int m_TabCurrentIndex;
        [UIChild("Panel_yeqian")]
        private TabController m_TabCtrl;

        private void Awake()
        {
            this.InitAllChildren();
            this.m_TabCtrl.OnButtonClicked += new TabController.DOnButtonClicked(this.OnTabButtonClicked);
            this.m_CloseBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.Back));
        }

        /// <summary>
        /// Orders by star count, highest first; for example, stars 5 and 3 give 3 - 5 = -2, so the
        /// 5-star item sorts first. If either item's type_big is not 9, the two are reported as
        /// equal.
        /// </summary>
        public int CompareStarNums(ItemData item1, ItemData item2)
        {
            if ((item1.itemObj.type_big != 9) || (item2.itemObj.type_big != 9))
            {
                return 0;
            }
            int star1 = StaticData.GetData<StarstoneObj>(item1.itemObj.use_result).star;
            int star2 = StaticData.GetData<StarstoneObj>(item2.itemObj.use_result).star;
            return (star2 - star1);
        }

        private void Start()
        {
            this.m_CellObj.SetActive(false);
        }

        private void InitRollItemsInfo()
        {
            if (!this.m_IsInfoInitialized)
            {
                List<RollBoxSmallDropObj> list = StaticData.GetList<RollBoxSmallDropObj>();
                int count = list.Count;
                Dictionary<int, ItemData> goldItems = new Dictionary<int, ItemData>();
                Dictionary<int, ItemData> diamondItems = new Dictionary<int, ItemData>();
                for (int i = 0; i < count; i++)
                {
                    string[] strArray;
                    int dropIndex;
                    int itemId;
                    // Rows with preview_type 2 feed the gold list and rows with 3 feed the diamond
                    // list; other types are ignored.
                    if (list[i].preview_type == 2)
                    {
                        strArray = list[i].drop_item;
                        for (dropIndex = 0; dropIndex < strArray.Length; dropIndex++)
                        {
                            // Each drop entry is split on '%' and its first part is parsed as the
                            // item id, so a non-numeric part makes int.Parse throw. The dictionary
                            // check drops ids that repeat across rows.
                            itemId = int.Parse(strArray[dropIndex].Split(new char[] { '%' })[0]);
                            if (!goldItems.ContainsKey(itemId))
                            {
                                goldItems[itemId] = new ItemData(itemId, 0);
                            }
                        }
                    }
                    else if (list[i].preview_type == 3)
                    {
                        strArray = list[i].drop_item;
                        for (dropIndex = 0; dropIndex < strArray.Length; dropIndex++)
                        {
                            itemId = int.Parse(strArray[dropIndex].Split(new char[] { '%' })[0]);
                            if (!diamondItems.ContainsKey(itemId))
                            {
                                diamondItems[itemId] = new ItemData(itemId, 0);
                            }
                        }
                    }
                }
                // Dictionary value order is unspecified; the sorts below establish the order.
                this.m_RollStarStoneGoldItemList = goldItems.Values.ToList<ItemData>();
                this.m_RollStarStoneDiamondItemList = diamondItems.Values.ToList<ItemData>();
                if (this.m_RollStarStoneGoldItemList.Count > 1)
                {
                    // Sorts by star count and then by Frame; the second sort decides the final
                    // order, highest Frame first.
                    this.m_RollStarStoneGoldItemList.Sort(new Comparison<ItemData>(this.CompareStarNums));
                    this.m_RollStarStoneGoldItemList.Sort((item1, item2) => -item1.Frame.CompareTo(item2.Frame));
                }
                if (this.m_RollStarStoneDiamondItemList.Count > 1)
                {
                    this.m_RollStarStoneDiamondItemList.Sort(new Comparison<ItemData>(this.CompareStarNums));
                    this.m_RollStarStoneDiamondItemList.Sort((item1, item2) => -item1.Frame.CompareTo(item2.Frame));
                }
                int index = 0;
                ItemData data = null;
                for (int j = 0; j < this.m_RollStarStoneDiamondItemList.Count; j++)
                {
                    // If an item with this id is present, it is swapped into slot 0 and the old
                    // first item takes its former place.
                    if (this.m_RollStarStoneDiamondItemList[j].itemid == 0x40da3f)
                    {
                        index = j;
                        data = this.m_RollStarStoneDiamondItemList[j];
                        break;
                    }
                }
                if (data != null)
                {
                    this.m_RollStarStoneDiamondItemList[index] = this.m_RollStarStoneDiamondItemList[0];
                    this.m_RollStarStoneDiamondItemList[0] = data;
                }
                data = null;
                for (int k = 0; k < this.m_RollStarStoneDiamondItemList.Count; k++)
                {
                    // In the same way, this id is swapped into slot 1; index is reused from the
                    // earlier search.
                    if (this.m_RollStarStoneDiamondItemList[k].itemid == 0x895445)
                    {
                        index = k;
                        data = this.m_RollStarStoneDiamondItemList[k];
                        break;
                    }
                }
                if (data != null)
                {
                    this.m_RollStarStoneDiamondItemList[index] = this.m_RollStarStoneDiamondItemList[1];
                    this.m_RollStarStoneDiamondItemList[1] = data;
                }
                // Set last so the table is read only once per view instance; later opens reuse the
                // lists.
                this.m_IsInfoInitialized = true;
            }
        }

        private void OnDiamondPreviewBtnClicked()
        {
            this.m_GoldAwardListPanel.SetActive(false);
            this.m_DiamondScrollView.SetData<ItemData>(this.m_RollStarStoneDiamondItemList);
            this.m_DiamondAwardListPanel.SetActive(true);
        }

        private void OnGoldPreviewBtnClicked()
        {
            this.m_GoldAwardListPanel.SetActive(true);
            this.m_GoldScrollView.SetData<ItemData>(this.m_RollStarStoneGoldItemList);
            this.m_DiamondAwardListPanel.SetActive(false);
        }

        private void OnMaskClicked(GameObject obj)
        {
            this.Back();
        }

        private void OnTabButtonClicked(int idx)
        {
            SoundPlay.Instance.PlayEffectByID(0x33);
            int num = idx;
            switch (num)
            {
                case 0:
                    this.OnGoldPreviewBtnClicked();
                    break;

                case 1:
                    this.OnDiamondPreviewBtnClicked();
                    break;

                default:
                    break;
            }
            // Kept so the next Open restores this tab; indices above 1 are stored but change no
            // panel.
            this.m_TabCurrentIndex = idx;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            this.InitRollItemsInfo();
            // m_TabCurrentIndex starts at 0, so a first open shows the gold tab.
            switch (this.m_TabCurrentIndex)
            {
                case 0:
                    this.OnGoldPreviewBtnClicked();
                    break;

                case 1:
                    this.OnDiamondPreviewBtnClicked();
                    break;
            }
        }
    }
}
