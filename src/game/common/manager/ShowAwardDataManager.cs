/*
 * Turns SHOW_AWARD_LIST server pushes into the acquire-goods panel. Items whose type_big is 6 are
 * counted as titles and left out of the item list. With no titles, the list goes to ShowAward;
 * with titles, showAwardContainsTitle either dispatches a title event by itself or opens the panel
 * flagged with the title count. CombineItemDataList merges duplicate item ids before display.
 */
using game.common;
using game.common.info.data;
using game.modules;
using MsgPb;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui;
using game.modules.gamemain;
using UnityEngine;

namespace game.common.manager
{
    public class ShowAwardDataManager
    {
        private static ShowAwardDataManager _instance;

        public static ShowAwardDataManager Instance
        {
            get
            {
                return _instance ?? (_instance = new ShowAwardDataManager());
            }
        }

        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.SHOW_AWARD_LIST, ShowAward);
        }

        private void ShowAward(byte[] obj)
        {
            ShowAwardList showAwardList = ProtobufHelper.DeSerialize<ShowAwardList>(obj);
            bool haveTitle = false;
            int titleCount = 0;
            List<ItemData> itemDataList = new List<ItemData>();
            for (int i = 0; i < showAwardList.award.item_awards.Count; i++)
            {
                ItemData itemData = new ItemData(showAwardList.award.item_awards[i].item_id, showAwardList.award.item_awards[i].num);

                // Title items are only counted; they never reach the panel's item list.
                if (itemData.itemObj.type_big == 6)//title type
                {
                    titleCount++;
                    haveTitle = true;
                }
                else itemDataList.Add(itemData);
            }

            // Both paths combine duplicates, because needCombine keeps its default of true.
            if (!haveTitle) ShowAward(itemDataList);
            else showAwardContainsTitle(itemDataList, titleCount);
        }

        public void ShowAward(List<ItemData> itemDataList, bool needCombine = true,
            UIAcquireGoodsModel.DOnAcquireGoodsPanelClose OnAcquireGoodsPanelClose = null)
        {
            UIAcquireGoodsModel uiAcquireGoodsModel = new UIAcquireGoodsModel();
            // With needCombine false, the given list is shown as-is, duplicates included.
            uiAcquireGoodsModel.itemList = needCombine ? CombineItemDataList(itemDataList) : itemDataList;
            uiAcquireGoodsModel.dataType = DataType.ITEM;

            if (OnAcquireGoodsPanelClose != null)
            {
                uiAcquireGoodsModel.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelClose;
            }

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uiAcquireGoodsModel);
        }

        /// <summary>
        /// Merges entries by item ID by adding num into the first ItemData seen for that id, which
        /// changes that object from the input list. Example: [A(id 1, num 2), B(id 2, num 1), C(id
        /// 1, num 3)] leaves A.num at 5 and returns [A, B], in dictionary enumeration order.
        /// </summary>
        public List<ItemData> CombineItemDataList(List<ItemData> itemDataList)
        {
            Dictionary<int, ItemData> itemDataDic = new Dictionary<int, ItemData>();
            for (int i = 0; i < itemDataList.Count; i++)
            {
                int itemId = itemDataList[i].itemObj.ID;
                if (itemDataDic.ContainsKey(itemId))
                {
                    itemDataDic[itemId].num += itemDataList[i].num;
                }
                else
                {
                    itemDataDic.Add(itemId, itemDataList[i]);
                }
            }

            List<ItemData> newItemDataList = new List<ItemData>();
            using (var it = itemDataDic.GetEnumerator())
            {
                while (it.MoveNext())
                {
                    newItemDataList.Add(it.Current.Value);
                }
            }
            return newItemDataList;
        }

        /// <summary>
        /// 称号特殊处理
        /// </summary>
        private void showAwardContainsTitle(List<ItemData> itemDataList, int titleCount, bool needCombine = true,
            UIAcquireGoodsModel.DOnAcquireGoodsPanelClose OnAcquireGoodsPanelClose = null)
        {
            SuperDebug.LogWarning("title count :" + titleCount);

            // If the award holds only titles, no panel opens; instead an event carrying the title
            // count is sent for the title listeners.
            if (itemDataList.Count == 0)
            {
                SimpleEvent e = new SimpleEvent(TitleEventManager.TitleEventShowAward);
                e.data = new object[1];
                e.data[0] = titleCount;
                EventBus.Instance.Dispatch(e);
                return;
            }

            UIAcquireGoodsModel uiAcquireGoodsModel = new UIAcquireGoodsModel();
            uiAcquireGoodsModel.itemList = needCombine ? CombineItemDataList(itemDataList) : itemDataList;
            uiAcquireGoodsModel.dataType = DataType.ITEM;

            // These two fields tell the panel the award also contained titles, and how many.
            uiAcquireGoodsModel.IsHaveTitle = true;
            uiAcquireGoodsModel.TitleCount = titleCount;
            if (OnAcquireGoodsPanelClose != null)
            {
                uiAcquireGoodsModel.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelClose;
            }

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uiAcquireGoodsModel);
        }
    }
}
