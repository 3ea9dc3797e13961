/*
 * Result codes for a refresh: 0 success, 1 no diamonds, 2 no attempts left.
 */
namespace game.common
{
    public enum RefreshType
    {
        SUCCESS = 0,
        NODIMOND = 1,   //没有钻石
        NONUM = 2,  //次数不足
    }
}
