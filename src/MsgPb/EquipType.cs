using game.modules.equip;

namespace MsgPb
{
    /// <summary>
    /// Bounds on the equipment slot types (game.modules.equip.EEquipType): nb is the last of the
    /// regular slots (weapon, clothes, shoes, medal); manuals and exclusive gear lie above it.
    /// </summary>
    public static class EquipType
    {
        public const EEquipType nb = EEquipType.Medal;
    }
}
