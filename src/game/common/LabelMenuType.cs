namespace game.common
{
    /// <summary>
    /// An item's type_big: Observe 5 (the currencies, resource items BagData shows by their type_small_subset), Title 6 (the type
    /// AchievementItemCell shows as the title icon).
    /// </summary>
    public enum LabelMenuType
    {
        Title = 6,
        Observe = 5,
    }
}
