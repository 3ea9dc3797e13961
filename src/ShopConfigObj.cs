using UnityEngine;
using MsgPb;

/// <summary>
/// Shop category row. Build keys it by shop_basis_type cast to ShopType.
/// </summary>
public class ShopConfigObj : CsvBase
{
    

    public int shop_basis_type;//类型 {=1 ( Mystery 神秘商店) ,=2 ( Black 黑市商店) ,= 3 (honour 荣耀之路) ,=4 ( Coliseum 竞技场) ,=5 ( Conch 海螺铺) ,=6 ( Guild 公会商店) ,=7 ( Retaliation 复仇拍卖会) ,=8 ( Luck 抽将纪念币兑换) ,gift=9,神秘抽将商店 secret = 10,巅峰爱琴海 match =11,启蒙爱琴海 school =12}
    public string[] group_basis_shop;//一个大类有多个组,读服务器配置里积分商店  分组 数据;
    public int[] group_shop_condition;//大类激活显示条件,goto表sellingGodsList ( 要求国战积分商店 和 vip独占独占的不判断条件 );
    public int[] group_display_xianshi;//积分商店特殊组别控制显示时间;
    public ShopConfigObj() { }

    public override void Build()
    {
        // The cast accepts any int, even one with no named ShopType value. The first row per type
        // is kept.
        if(!StaticConfig.ShopConfigObjDic.ContainsKey((ShopType)shop_basis_type))
        {
            StaticConfig.ShopConfigObjDic.Add((ShopType)shop_basis_type, this);
        }
    }
}
