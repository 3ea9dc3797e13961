/*
 * Contract for upgrade nodes: take equipment data, and switch their display on or off.
 */
namespace game.modules.equip
{
    public interface INodeUpgradeBase
    {
        // 设置装备数据
        void SetData(EquipData equipData);
        // 设置显示状态
        void Active(bool isActive);
    }
}
