/*
 * Battle sides: mine 1, enemy 2; the zero default names neither side.
 */
namespace game.common
{
    public enum TeamType
    {
        mine = 1,
        enemy = 2
    }
}
