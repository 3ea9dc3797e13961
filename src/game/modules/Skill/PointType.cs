/*
 * Skill tree point kinds: Skill 1 or Buff 2; separate from the battle PointType.
 */
namespace game.modules.Skill
{
    public enum PointType
    {
        Skill=1,
        Buff=2
    }
}
