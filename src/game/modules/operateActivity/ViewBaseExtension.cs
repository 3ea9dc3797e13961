/*
 * Extension methods that let any ViewBase build and fill item widgets. CreateUIItem instantiates
 * the goods prefab through the object factory and optionally parents it. SetItemTooltip attaches
 * or reuses a tooltip component and sets its item id. ShowGetItems opens the acquire-goods panel
 * listing the given items.
 */
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.ui;
using game.common.info.data;
using game.common.ui;
using game.modules.operateactivity.oacandies;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.operateactivity{
    public static class ViewBaseExtension
    {
        public static UIItem CreateUIItem(this ViewBase view, Transform root = null, bool worldPositionStays = true)
        {
            var go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);

            // With no root, the object is left where the factory placed it.
            if (root != null)
            {
                go.transform.SetParent(root, worldPositionStays);
            }

            return go.GetComponent<UIItem>();
        }

        public static void SetItemTooltip(this ViewBase view,UIItem item, int item_id)
        {
            var itemTip = item.GetComponent<UIOACandiesItemTipFix>();
            // Reusing the existing component avoids stacking duplicates when the same item is
            // filled again.
            if (itemTip == null)
            {
                itemTip = item.gameObject.AddComponent<UIOACandiesItemTipFix>();
            }
            itemTip.ItemID = item_id;
        }

        public static void ShowGetItems(this ViewBase view,List<ItemData> items)
        {
            var model = new UIAcquireGoodsModel();
            model.itemList = items;
            model.dataType = DataType.ITEM;
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
        }
    }
}
