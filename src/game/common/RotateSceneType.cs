/*
 * Five scene kinds numbered 1 to 5; default(RotateSceneType) is 0, which names none.
 */
namespace game.common
{
    public enum RotateSceneType
    {
       
        Info        =   1,

        Cultivate   = 2,
        
        Equip       = 3,
        Fashion     = 4,
        Rebirth     = 5, // 英雄转生
    }
}
