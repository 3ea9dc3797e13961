/*
 * Album unlock progress: locked 0, unlockable 1, unlocked 2.
 */
namespace game.modules.album
{
    public enum AlbumUnLockType
    {
        Lock = 0,
        CanUnLock = 1,
        Unlocked = 2
    }
}
