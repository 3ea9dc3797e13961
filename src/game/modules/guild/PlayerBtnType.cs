namespace game.modules.guild
{
    /// <summary>
    /// The sources give no values: the race view casts a button to the island colour it matches (IslandColorType).
    /// </summary>
    public enum PlayerBtnType
    {
        BlueBtn = 4,
        GreenBtn = 3,
        RedBtn = 2,
    }
}
