namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// What a drawn card shows: a whole hero or a picture card.
    /// </summary>
    public enum CardType
    {
        Card_Hero,
        Card_Pic,
    }
}
