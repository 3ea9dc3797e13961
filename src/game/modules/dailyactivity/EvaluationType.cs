/*
 * Evaluation grades numbered from zero, so the default value is Perfect.
 */
namespace game.modules.DailyActivity
{
    public enum EvaluationType
    {
        Perfect,
        VeryGood,
        Good,
        General
    }
}
