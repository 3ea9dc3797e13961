/*
 * Team kind 1 or 2, general or cloning; zero names neither.
 */
namespace game.modules.firstly
{
    public enum FirstlyTeamType
    {
        General = 1, // 常规
        Cloning = 2, // 克隆
    }
}
