/*
 * Tournament award tabs numbered 1 to 3: integral, personal, guild.
 */
namespace game.modules.battle.tournament.view
{
    public enum AwardTab
    {
        Integral = 1,
        Personal = 2,
        Guild = 3,
    }
}
