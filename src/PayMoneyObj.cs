/// <summary>
/// Holds one payment row: price and amount ints, display strings, an icon, the product_id string,
/// and platform_type and pay_use codes; Build is empty.
/// </summary>
public class PayMoneyObj : CsvBase
{
    public int surface_price;
    public int true_price;
    public int get_dimond;
    public int additional_donation;
    public int additional_num;
    public string pay_name_mylook;
    public string pay_desc_mylook;
    public string product_icon;
    public string product_id;
    public int platform_type;
    public int pay_use;

    public override void Build()
    {
    }
}
