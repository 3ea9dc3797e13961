/*
 * Reads eight Int32s (32 bytes) from additional_donation to true_price, with ID fourth, then four
 * length-prefixed strings ending with product_id, and calls Fix. The order must match the data
 * byte for byte.
 */
using System.IO;
public class PayMoneyObj_c
{
    public static void Init( PayMoneyObj _csv, System.IO.BinaryReader _br )
    {
        _csv.additional_donation = _br.ReadInt32();
        _csv.additional_num = _br.ReadInt32();
        _csv.get_dimond = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.pay_use = _br.ReadInt32();
        _csv.platform_type = _br.ReadInt32();
        _csv.surface_price = _br.ReadInt32();
        _csv.true_price = _br.ReadInt32();
        _csv.pay_desc_mylook = _br.ReadString();
        _csv.pay_name_mylook = _br.ReadString();
        _csv.product_icon = _br.ReadString();
        _csv.product_id = _br.ReadString();
        _csv.Fix();
    }
}
