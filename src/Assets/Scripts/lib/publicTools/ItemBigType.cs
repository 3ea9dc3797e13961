namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// ItemObj.type_big values; 3 marks fragments (UIItem shows the debris mark for it).
    /// </summary>
    public enum ItemBigType
    {
        Piece = 3,
    }
}
