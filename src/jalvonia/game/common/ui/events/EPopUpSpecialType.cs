namespace jalvonia.game.common.ui.events
{
    /// <summary>
    /// Special display of a right-side notice popup (its config special_type); 0 is a plain one.
    /// </summary>
    public enum EPopUpSpecialType
    {
        ShowNPC = 1,
    }
}
