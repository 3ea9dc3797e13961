namespace game.modules
{
    /// <summary>
    /// A colour tag a module hands to SuperDebug; _color is a rich-text colour such as "#CAFF70FF".
    /// </summary>
    public interface IDebugColor
    {
        string _color { get; set; }
    }
}
