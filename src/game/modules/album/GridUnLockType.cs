/*
 * Album grid state: locked 0 or unlocked 1, with no unlockable step between.
 */
namespace game.modules.album
{
    public enum GridUnLockType
    {
        Lock = 0,
        UnLocked = 1
    }
}
