/*
 * Auto-fight controller for world boss battles: it empties both attack-stop hooks and shows the
 * settlement view after the base stop processing.
 */
using game.modules.WorldBoss;

namespace game.modules.battle
{
    public class BattleWorldBossProcessController : BattleAutoFightProgressController
    {
        public BattleWorldBossProcessController() { }

        public override void BeforeAttackStop() { }

        public override void AfterAttackStop() { }

        protected override void ProcessStop()
        {
            base.ProcessStop();
            WorldBossTools.ShowSettlementView();
        }
    }
}
