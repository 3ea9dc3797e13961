namespace game.common
{
    /// <summary>
    /// An item's kind (ItemObj.type_big), with the values the code compares type_big with as plain numbers: 3 fragments,
    /// 4 consumables, 9 star stones. The bag's tabs are All, Equip, Material, Debris and Consumables, and a tab's index
    /// is its kind; tab 0 (Null, shown as All) lists the whole bag. Recharge takes a kind no code reads as another.
    /// </summary>
    public enum BagBigType
    {
        Null = 0,
        All = 0,
        Equip = 1,
        Material = 2,
        Debris = 3,
        Consumables = 4,
        Consume = 4,
        Recharge = 8,
        Gemstone = 9,
    }
}
