/*
 * Shared string names: asset names for the equipment icon frame and quality, event names for
 * equipment data changes and refreshes, and lookup keys for the awaken, level-up and quality-up
 * effects. These are public static fields, not const, so any code can reassign them.
 */
namespace game.modules.equip
{
    public static class EquipTypeConst
    {
        public static string EquipFramePath = "equip_icon_frame";
        public static string EquipQualityPath = "equip_icon_quality";

        public static string EQUIP_DATA_CHANGE_NOTIFY =  "EQUIP_DATA_CHANGE_NOTIFY";
        public static string EQUIP_DATA_UPDATE = "EQUIP_DATA_UPDATE";
        /// <summary>
        /// 当存在装备的添加，更新时 刷新装备View
        /// </summary>
        public static string EQUIP_DATA_REFRESH =  "EQUIP_DATA_REFRESH";
        /// <summary>
        /// 特定发包接受协议，为了解决特殊情况装备界面必须刷新的情况（装备重生，装备觉醒在10001 协议会返回全部装备数据，
        /// 但是发包玩家可能关闭了装备，界面刷新不到，界面）
        /// </summary>
        public static string EQUIP_NEED_REFRESH = "EQUIP_NEED_REFRESH";

        #region 装备特效查找字符串定义
        public static string EFFECT_PLAY_EQUIP_AWAKE = "EFFECT_PLAY_EQUIP_AWAKE";
        public static string EFFECT_PLAY_EQUIP_UPGRADE_LEVEL = "EFFECT_PLAY_EQUIP_UPGRADE_LEVEL";
        /// <summary>
        /// NodeUpgradeQuality passes this key to SuperGraphicRaycast.SetIsOpen when a quality
        /// upgrade succeeds.
        /// </summary>
        public static string EFFECT_PLAY_EQUIP_UPGRADE_QUALITY = "EFFECT_PLAY_EQUIP_UPGRADE_QUALITY";
        #endregion
    }
}
