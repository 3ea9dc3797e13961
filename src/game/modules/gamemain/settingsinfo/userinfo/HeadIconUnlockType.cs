/*
 * Avatar unlock conditions: owning a hero (1) or owning a hero fashion (2).
 */
namespace game.modules.gamemain.settingsinfo.userinfo
{
    //头像解锁类型
    public enum HeadIconUnlockType
    {

        GetHero = 1, //有某个英雄

        GetHeroFashion=2//有某个英雄时装

    }

}
