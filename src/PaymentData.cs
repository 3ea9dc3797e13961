/*
 * Holds one purchase's item, price, order and currency values as public fields, with no validation
 * or logic.
 */
using UnityEngine;

public class PaymentData
{
    public string itemId;
    public string itemName;
    public string type;
    public int itemPrice;
    public int itemCount;
    public string itemDesc;
    /// <summary>
    /// Unlike itemPrice, this price is stored as a float.
    /// </summary>
    public float itemOrginalPrice;
    public string orderId;
    public string channelUin;
    public int rate;
    public string currency;
    public string ext1;
    public string ext2;
}
