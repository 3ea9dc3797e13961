/*
 * Groups every ItemObj row from StaticData into lists keyed by type_big, keeping each row's
 * original order within its list; calling Init again discards the old grouping and rebuilds it.
 */
using System.Collections.Generic;
using game.common;

namespace AssemblyCSharp
{
    public class ItemTool
    {
        private static Dictionary<int, List<ItemObj>> _itemTypeDic;

        public static void Init()
        {
            _itemTypeDic = new Dictionary<int, List<ItemObj>>();
            List<ItemObj> itemList = StaticData.GetList<ItemObj>();
            int size = itemList.Count;
            for (int i = 0; i < size; i++)
            {
                ItemObj obj = itemList[i];
                // The first row of each type_big creates that key's list, so no key ever maps to
                // an empty list.
                if (!_itemTypeDic.ContainsKey(obj.type_big))
                {
                    _itemTypeDic[obj.type_big] = new List<ItemObj>();
                }
                _itemTypeDic[obj.type_big].Add(obj);
            }
        }
    }
}
