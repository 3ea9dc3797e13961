/*
 * Wraps a bag item so that a list of them can be sorted for display. Materials held in enough
 * quantity for their first compose requirement come first. Next comes lower is_type_special, then
 * keys for each kind, ending in descending item ID. Empty slots sink to the end.
 */
using game.common.info.data;
using System.Collections.Generic;
using game.CsvObj;

namespace game.modules.bag {
    public class UIBagItemData : System.IComparable {
        public ItemData ItemData { get; set; }

        /// <summary>
        /// Looks up the compose record by the item's compose index id. With no record it returns an
        /// empty list, which makes the material check false.
        /// </summary>
        private List<BagCompose.ComposeData> GetComposeData(ItemData itemData)
        {
            var composeObj = StaticData.GetData<ComposeObj>(itemData.itemObj.compose_suoyin_id);
            if (composeObj == null)
            {
                return new List<BagCompose.ComposeData>();
            }
            return BagCompose.ParseComposeNeedItem(composeObj);
        }

        /// <summary>
        /// Sort order for List.Sort: returning 1 puts this item after obj. Empty padding slots
        /// (null ItemData) go after every item and equal each other.
        /// </summary>
        public int CompareTo(object obj)
        {
            UIBagItemData uiData = obj as UIBagItemData;
            if (uiData == null || uiData.ItemData == null)
            {
                return ItemData == null ? 0 : -1;
            }

            // dataA is the other item and dataB is this one, so returning 1 places this item after
            // the other.
            ItemData dataA = uiData.ItemData;

            ItemData dataB = ItemData;
            if (dataB == null)
                return 1;
            //材料类和普通类
            bool isMaterialA=dataA.itemObj.type_big==3&&dataA.itemObj.type_small == 2 && dataA.itemObj.compose_suoyin_id>0&&GetComposeData(dataA).Count>0&&dataA.num>=GetComposeData(dataA)[0].Num;
            bool isMaterialB = dataB.itemObj.type_big == 3 && dataB.itemObj.type_small == 2 && dataB.itemObj.compose_suoyin_id > 0&& GetComposeData(dataB).Count > 0 && dataB.num >= GetComposeData(dataB)[0].Num;
            if (isMaterialA==true&&isMaterialB==false)
            {
                return 1;
            }
            else if(isMaterialA==false&& isMaterialB == true)
            {
                return -1;
            }
            
            //1：装备、宝石、碎片
            if (dataA.itemObj.is_type_special < dataB.itemObj.is_type_special)
            {
                return 1;
            }
            else if (dataA.itemObj.is_type_special > dataB.itemObj.is_type_special)
            {
                return -1;
            }

            // Both items share is_type_special here. type_details1, Frame and ID are each
            // descending, so an item with Frame 4 comes before one with Frame 3.
            if (dataB.itemObj.is_type_special == 1)
            {      
                if(dataA.itemObj.type_details1 > dataB.itemObj.type_details1)
                {
                    return 1;
                }
                else if(dataA.itemObj.type_details1 < dataB.itemObj.type_details1)
                {
                    return -1;
                }
                //同一部位的先查品质
                if (dataA.Frame > dataB.Frame)
                {
                    return 1;
                }
                else if (dataA.Frame < dataB.Frame)
                {
                    return -1;
                }
                //同一品质的按物品ID大小排序
                if (dataA.itemObj.ID > dataB.itemObj.ID)
                {
                    return 1;
                }
                else if (dataA.itemObj.ID < dataB.itemObj.ID)
                {
                    return -1;
                }
                return 0;
            }
            else if(dataB.itemObj.is_type_special ==2)
            {
                //不同种类的先查品质，再查种类
                if (dataA.Frame > dataB.Frame)
                {
                    return 1;
                }
                else if (dataA.Frame < dataB.Frame)
                {
                    return -1;
                }

                // Unlike Frame, type_details2 sorts ascending.
                if (dataA.itemObj.type_details2 < dataB.itemObj.type_details2)
                {
                    return 1;
                }
                else if (dataA.itemObj.type_details2 > dataB.itemObj.type_details2)
                {
                    return -1;
                }
                //同一种类同一品质的按物品ID大小排序
                if (dataA.itemObj.ID > dataB.itemObj.ID)
                {
                    return 1;
                }
                else if (dataA.itemObj.ID < dataB.itemObj.ID)
                {
                    return -1;
                }
                return 0;
            }
            // Any other is_type_special value leaves the two items equal.
            return 0;
        }
    }
}
