namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// ItemObj.type_small values of fragments; 1 is a hero fragment (its use_result is a hero id).
    /// </summary>
    public enum PieceSmallType
    {
        HeroPiece = 1,
    }
}
