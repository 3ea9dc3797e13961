namespace Assets.Scripts.utils
{
    /// <summary>
    /// Where a red dot sits on its carrier (RedDot.SetPosition anchors it there).
    /// </summary>
    public enum RedPosition
    {
        Top_Left,
        Top_Center,
        Top_Right,
        Middle_Left,
        Middle_Center,
        Middle_Right,
        Bottom_Left,
        Bottom_Center,
        Bottom_Right,
    }
}
