namespace game.modules
{
    /// <summary>
    /// Item kinds compared against ItemObj.type_big (ITEM_FRIEND, a hero card) and, under
    /// type_big 4, against ItemObj.type_small (the two fashion kinds). The values are the ones
    /// UIItem, UIEvent7DaysSignCell and UIOADrawCardRuleItem compare with as plain numbers.
    /// </summary>
    public enum ItemType
    {
        ITEM_FRIEND = 7,
        Fashion_Char = 22,
        Fashion_Time = 26,
    }
}
