using DG.Tweening;

namespace game.modules.Skill
{
    //节点解锁需求类型
    
    public enum TreeBollUnLockType
    {
        /// <summary>
        /// Values start at 1, so 0 names no unlock requirement.
        /// </summary>
        PlayerLevel=1,//玩家等级
        HeroLevel=2,//英雄等级
        HeroQuality=3,//英雄品质
        HeroStar=4,//英雄星级
        HeroFather=5,//父节点
        EquipLevel = 6,//装备等级
    }
}
