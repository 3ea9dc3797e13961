using System.IO;

/// <summary>
/// The int arrays come before the string array, in reverse declaration order.
/// </summary>
public class ShopConfigObj_c {
    public static void Init(ShopConfigObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //ID
        _csv.shop_basis_type = _br.ReadInt32(); //类型 {=1 ( Mystery 神秘商店) ,=2 ( Black 黑市商店) ,= 3 (honour 荣耀之路) ,=4 ( Coliseum 竞技场) ,=5 ( Conch 海螺铺) ,=6 ( Guild 公会商店) ,=7 ( Retaliation 复仇拍卖会) ,=8 ( Luck 抽将纪念币兑换) ,gift=9,神秘抽将商店 secret = 10,巅峰爱琴海 match =11,启蒙爱琴海 school =12}
        {//group_display_xianshi
        // Each count is independent. An empty group_display_xianshi is a zero-length array.
        int len=_br.ReadInt32();
        _csv.group_display_xianshi = new int[len];
        for(int i = 0; i< len ; i++){
           _csv.group_display_xianshi[i]= _br.ReadInt32();
        }
        }

        {//group_shop_condition
        int len=_br.ReadInt32();
        _csv.group_shop_condition = new int[len];
        for(int i = 0; i< len ; i++){
           _csv.group_shop_condition[i]= _br.ReadInt32();
        }
        }

        {//group_basis_shop
        int len=_br.ReadInt32();
        _csv.group_basis_shop = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.group_basis_shop[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
