/*
 * Holds one shop group price row and, in Build, registers it in two shared StaticConfig lookups.
 * Every row is appended to the list for its group_shop_id, so rows sharing an id accumulate in
 * load order; rows whose consume_currency_type is 1 also go into equipLevelUpMaterialDic under
 * group_type_id, where the first row for a key wins.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopGroupObj : CsvBase
{
    

    public int group_shop_id;//group_shop_id;
    public string my_look;//my_look;
    public int group_type_id;//可以使用的最小类型;
    public int per_price;//售价;
    public bool rescource_is_item;//显示的货币是否是道具（0不是货币，1是货币）;
    public int consume_currency_type;//消费的货币类型;
    public int item_rate;//道具售价;
    public string[] num_rate;//物品价格数量;
    public string off_rate;//折扣范围 0.1-10;
    public ShopGroupObj() { }

    public override void Build()
    {
        if(StaticConfig.ShopGroupObjDic.ContainsKey(group_shop_id))
        {
            StaticConfig.ShopGroupObjDic[group_shop_id].Add(this);
        }
        else
        {
            System.Collections.Generic.List<ShopGroupObj> listObj = new System.Collections.Generic.List<ShopGroupObj>();
            listObj.Add(this);
            StaticConfig.ShopGroupObjDic.Add(group_shop_id, listObj);
        }

        if(consume_currency_type == 1)
        {
            if(!StaticConfig.equipLevelUpMaterialDic.ContainsKey(group_type_id))
            {
                StaticConfig.equipLevelUpMaterialDic.Add(group_type_id, this);
            }
        }
    }
}
