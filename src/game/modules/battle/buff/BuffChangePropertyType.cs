namespace game.modules.battle.buff
{
    /// <summary>
    /// BuffObj.buff_change_property_type; the values come from the config and are cast to this type.
    /// </summary>
    public enum BuffChangePropertyType
    {
    }
}
