/*
 * Runs the guild treasure auto-fight. Init reads the treasure area record for the guild's current
 * AreaId and stores its attack_time in the shared static BattleProcessControllerBase.BandNum. Both
 * ways the fight can end, ProcessStop and BothSidesAlive, may play a two-stage camera move and
 * then always call GuildManager's EndTreasureBattle.
 */
using game.modules.guild;
using UnityEngine;

namespace game.modules.battle
{
    public class BattleTreasureProgressController : BattleAutoFightProgressController
    {
        public BattleTreasureProgressController() {}

        public override void Init()
        {            
            SocietyTreasureAreaObj _obj = StaticData.GetData<SocietyTreasureAreaObj>(GuildManager.Instance.AreaId);
            BattleProcessControllerBase.BandNum = _obj.attack_time;
            base.Init();
        }

        protected override void ProcessStop()
        {            
            base.ProcessStop();

            if (AttackStop == 1 && BattleManager.Instance.battleMaveController.IsMaveEnd())
            {
                // The second camera move starts from the first one's completion callback, so the
                // two moves play in sequence.
                BattleManager.Instance.battleScene.CameraMoveRotation(0.57f, 10, () =>
                {
                    BattleManager.Instance.battleScene.CameraMoveRotation(0.15f, 8);
                });
            }

            GuildManager.Instance.EndTreasureBattle();
        }

        protected override void BothSidesAlive()
        {
            // This is the same two-stage camera move, but here it depends on the guild's win flag
            // rather than on the stop state.
            if (GuildManager.Instance.IsWin == true)
            {
                BattleManager.Instance.battleScene.CameraMoveRotation(0.57f, 10, () =>
                {
                    BattleManager.Instance.battleScene.CameraMoveRotation(0.15f, 8);
                });
            }

            GuildManager.Instance.EndTreasureBattle();

        }
    }
}
