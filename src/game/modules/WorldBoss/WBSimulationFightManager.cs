/*
 * Builds a fight report for a world boss attempt by simulating a short fight between the player's
 * PVE lineup and the boss. GetReport gives no rounds when the boss was killed; otherwise GetRounds
 * runs up to five rounds. In each round every living hero attacks the boss, then the boss attacks
 * the first living hero. Each attack takes a hurt type from a pre-drawn queue built from
 * configured weights, with one queue for heroes and one for the boss, and role data decides
 * deaths. The constructor reads StaticConfig, and Reset drops the singleton so the next access
 * rereads it.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common;
using game.modules.operateActivity.OAArrow;
using game.modules.WorldBoss;
using MsgPb;
using System.Collections.Generic;

namespace game.modules.WorldBoss
{
    public class WBSimulationFightManager
    {
        static WBSimulationFightManager m_Instance;
        public static WBSimulationFightManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new WBSimulationFightManager();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Per-hurt-type weights from StaticConfig: probability_me for heroes and probability_boss
        /// for the boss. Both are filled once, in the constructor.
        /// </summary>
        private SortedList<WBSimulationFightHurtType, int> weightsMe = new SortedList<WBSimulationFightHurtType, int>();
        private SortedList<WBSimulationFightHurtType, int> weightsBoss = new SortedList<WBSimulationFightHurtType, int>();

        public WBSimulationFightManager()
        {
            foreach (var pair in StaticConfig.WorldBossHurtType)
            {
                weightsMe.Add(pair.Key, pair.Value.probability_me);
                weightsBoss.Add(pair.Key, pair.Value.probability_boss);
            }
        }

        /// <summary>
        /// Pre-drawn hurt types, consumed one per attack and refilled when empty; they carry over
        /// between reports until Reset.
        /// </summary>
        private Queue<WBSimulationFightHurtType> rondomHurtMe;
        private Queue<WBSimulationFightHurtType> rondomHurtBoss;

        /// <summary>
        /// Only clears the static field. A reference already held keeps its queues, and the next
        /// Instance access creates a manager that reloads the weights.
        /// </summary>
        public void Reset()
        {
            m_Instance = null;
        }

        /// <summary>
        /// The report always carries the total damage and the boss name from WorldbossMonsterObj. A
        /// killed boss yields an empty round list; otherwise at most five rounds are simulated.
        /// </summary>
        public WBSimulationFightReport GetReport(long _totalDamage, bool _isKilled)
        {
            var bossObj = StaticData.GetData<WorldbossMonsterObj>(WorldBossManager.Instance.BossID);
            string bossName = TextCsv.Load(bossObj.normal_name);
            List<WBSimulationFightReportRound> rounds;
            if (_isKilled)
            {
                rounds = new List<WBSimulationFightReportRound>();
            }
            else
            {
                rounds = GetRounds(5);
            }
            WBSimulationFightReport report = new WBSimulationFightReport(_totalDamage, bossName, _isKilled, rounds);
            return report;
        }

        private List<WBSimulationFightReportRound> GetRounds(int _roundLimit)
        {
            // One role per embattled hero, with its position and the current character as owner,
            // kept in PveEmbattleDataList order, which is also the order in which the boss picks
            // targets.
            WBSimulationFightActor meActor = new WBSimulationFightActor();
            meActor.id = UserManager.Instance.UserInfo.charid;
            var heroList = EmbattleDataManager.Instance.PveEmbattleDataList;
            for (int i = 0; i < heroList.Count; i++)
            {
                var heroObj = StaticData.GetData<HeroObj>(heroList[i].heroid);
                string roleName = TextCsv.Load(heroObj.name);
                WBSimulationFightRoleData d = new WBSimulationFightRoleData(heroList[i].pos
                                                                          , UserManager.Instance.UserInfo.charid
                                                                          , false
                                                                          , roleName);
                meActor.roleDatas.Add(d);
            }

            WBSimulationFightActor bossActor = new WBSimulationFightActor();
            bossActor.id = UserManager.Instance.UserInfo.charid;
            var bossObj = StaticData.GetData<WorldbossMonsterObj>(WorldBossManager.Instance.BossID);
            string bossName = TextCsv.Load(bossObj.normal_name);

            // The boss is a single role at position 1 whose owner is the boss id. Hurt never sets
            // isDied for it, so bossActor is never defeated, and rounds stop only when every hero
            // is dead or the cap is reached.
            WBSimulationFightRoleData bossRoleData = new WBSimulationFightRoleData(1
                                                                                  , (ulong)WorldBossManager.Instance.BossID
                                                                                  , true
                                                                                  , bossName);
            bossActor.roleDatas.Add(bossRoleData);


            List<WBSimulationFightReportRound> rounds = new List<WBSimulationFightReportRound>();
            // Defeat is checked before each round; for example, if the last hero dies in round 3
            // the list holds three rounds, and an empty lineup yields none.
            for (int i = 0; i < _roundLimit; i++)
            {
                if (meActor.IsDefeated() || bossActor.IsDefeated())
                {
                    break;
                }
                int roundNumber = i + 1;
                string _roundTitleA = TextCsv.Load("UI_daily_boss_33", roundNumber);
                string _roundTitleB = TextCsv.Load("UI_daily_boss_34", roundNumber, bossName);
                rounds.Add(GetRound(roundNumber, _roundTitleA, meActor, _roundTitleB, bossActor));
            }

            return rounds;
        }

        /// <summary>
        /// Side A acts fully before side B, and deaths take effect at once, so a hero killed by a
        /// strike back during A's turn cannot be targeted in B's turn.
        /// </summary>
        private WBSimulationFightReportRound GetRound(int roundNumber, string _roundTitleA, WBSimulationFightActor _actorA, string _roundTitleB, WBSimulationFightActor _actorB)
        {
            List<WBSimulationFightReportActor> actors = new List<WBSimulationFightReportActor>();

            List<WBSimulationFightReportAction> actionsA = new List<WBSimulationFightReportAction>();
            for (int i = 0; i < _actorA.roleDatas.Count; i++)
            {
                if (_actorA.roleDatas[i].isDied)
                {
                    continue;
                }
                // Each living attacker hits the first living role on the other side, and no action
                // is recorded when none is left.
                var target = GetTarget(_actorB.roleDatas);
                if (target != null)
                {
                    var action = GetAction(_actorA.roleDatas[i], target);
                    actionsA.Add(action);
                }
            }
            WBSimulationFightReportActor actorA = new WBSimulationFightReportActor(_roundTitleA, actionsA);
            actors.Add(actorA);

            List<WBSimulationFightReportAction> actionsB = new List<WBSimulationFightReportAction>();
            for (int i = 0; i < _actorB.roleDatas.Count; i++)
            {
                if (_actorB.roleDatas[i].isDied)
                {
                    continue;
                }
                var target = GetTarget(_actorA.roleDatas);
                if (target != null)
                {
                    var action = GetAction(_actorB.roleDatas[i], target);
                    actionsB.Add(action);
                }
            }
            WBSimulationFightReportActor actorB = new WBSimulationFightReportActor(_roundTitleB, actionsB);
            actors.Add(actorB);

            WBSimulationFightReportRound round = new WBSimulationFightReportRound(roundNumber, actors);
            return round;
        }

        /// <summary>
        /// Returns the first living role in list order, or null when every role is dead or the list
        /// is empty.
        /// </summary>
        public WBSimulationFightRoleData GetTarget(List<WBSimulationFightRoleData> targets)
        {
            for (int i = 0; i < targets.Count; i++)
            {
                if (!targets[i].isDied)
                {
                    return targets[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Normal, Crit and ArmorPenetration hurt the defender, and the recorded flag takes the
        /// defender's Hurt result. StrikeBack hurts the attacker instead and discards that result,
        /// so the flag stays false. Any other type hurts nobody.
        /// </summary>
        private WBSimulationFightReportAction GetAction(WBSimulationFightRoleData _attacker, WBSimulationFightRoleData _defender)
        {
            WBSimulationFightHurtType roundHurtType;
            if (_attacker.isBoss)
            {
                roundHurtType = GetHurtTypeBoss();
            }
            else
            {
                roundHurtType = GetHurtTypeMe();
            }
            bool _attackerDead = false;
            switch (roundHurtType)
            {
                case WBSimulationFightHurtType.Normal:
                case WBSimulationFightHurtType.Crit:
                case WBSimulationFightHurtType.ArmorPenetration:
                    _attackerDead = _defender.Hurt(roundHurtType);
                    break;
                case WBSimulationFightHurtType.StrikeBack:
                    _attacker.Hurt(roundHurtType);
                    break;
            }
            WBSimulationFightReportAction action = new WBSimulationFightReportAction(_attackerDead, _attacker.roleName, _defender.roleName, roundHurtType);
            return action;
        }


        /// <summary>
        /// Takes the next type from the hero queue, first rebuilding it from weightsMe with the
        /// argument 100 when the queue is missing or empty.
        /// </summary>
        private WBSimulationFightHurtType GetHurtTypeMe()
        {
            if (rondomHurtMe == null || rondomHurtMe.Count <= 0)
            {
                rondomHurtMe = OAArrowTool.GetResultByWeights(weightsMe, 100);
            }

            return rondomHurtMe.Dequeue();
        }

        /// <summary>
        /// Same scheme as GetHurtTypeMe, using the boss weights and the boss queue.
        /// </summary>
        private WBSimulationFightHurtType GetHurtTypeBoss()
        {
            if (rondomHurtBoss == null || rondomHurtBoss.Count <= 0)
            {
                rondomHurtBoss = OAArrowTool.GetResultByWeights(weightsBoss, 100);
            }

            return rondomHurtBoss.Dequeue();
        }
    }
}
