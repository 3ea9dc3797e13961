namespace game.common
{
    /// <summary>
    /// HeroObj.career; the values come from the config and are cast to this type.
    /// </summary>
    public enum CareerType
    {
    }
}
