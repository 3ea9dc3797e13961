using System.Linq;
using game.modules.WorldBoss;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// World boss (part P7) in the running game: the challenges' world boss card opens WorldBossView, which asks for
    /// the boss (REQ_WORLD_BOSS_INFO): a boss being fought shows its hit points left; a refused request shows its
    /// code and leaves the boss as it was.
    /// </summary>
    [Collection("Game")]
    public class WorldBossTests
    {
        static WorldBossView OpenBoss(string info, out WorldBossState before)
        {
            GameSession.Open();
            before = WorldBossManager.Instance.State;
            GameSession.Reply("RESP_WORLD_BOSS_INFO", "{ \"type\": \"WorldBoss.RespInfo\", \"fields\": { " + info + " } }");
            GameSession.Reply("RESP_WORLD_BOSS_BATTLE_INFO", "{ \"type\": \"WorldBoss.RespBattleInfo\", \"fields\": {"
                + " \"respHp\": { \"left_hp\": 400 }, \"respRankInfo\": {}, \"respBattleReport\": {} } }");
            GameSession.Click("btn_sl_110900");
            GameSession.Click("TrialRoot/Card3/Click");
            WorldBossView view = GameSession.Shown<WorldBossView>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void WorldBossCardOpensTheBossWithItsHitPointsLeft()
        {
            WorldBossState before;
            WorldBossView view = OpenBoss("\"res_code\": 0, \"boss_id\": 1, \"state\": 2, \"left_hp\": 400, \"total_hp\": 1000", out before);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("40%")), "the boss's hit points are not shown");
            Assert.Equal(WorldBossState.FightingNormal, WorldBossManager.Instance.State);
            Assert.Equal(1, WorldBossManager.Instance.BossID);
        }

        // The boss's ranking opens on the players' damage (REQ_WORLD_BOSS_RANK_INFO of type 1) with the player's own row;
        // the guild tab shows each guild's share of the boss's hit points and, for a player in no guild, no own row;
        // a refused list alerts with its code.
        [Fact]
        public void RankShowsThePlayersDamageAndTheGuildsShare()
        {
            WorldBossState before;
            OpenBoss("\"res_code\": 0, \"boss_id\": 1, \"state\": 2, \"left_hp\": 400, \"total_hp\": 1000", out before);
            GameSession.Reply("RESP_WORLD_BOSS_RANK_INFO", "{ \"type\": \"WorldBoss.RespRankInfo\", \"fields\": {"
                + " \"personal_rank_info\": [ { \"rank\": 1, \"id\": 9001, \"name\": \"Alice\", \"damage\": 360 } ],"
                + " \"personal_rank_info_self\": { \"rank\": 2, \"name\": \"me\", \"damage\": 120 },"
                + " \"consortia_rank_info\": [ { \"rank\": 1, \"id\": 7, \"name\": \"Guild A\", \"damage\": 250 } ] } }");
            try
            {
                GameSession.Click("Image_ph");
                WBRankView rank = GameSession.Shown<WBRankView>();
                Assert.NotNull(rank);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(rank).Contains("Alice")), "the players' damage is not shown");
                Assert.Contains("360", GameSession.Texts(rank));
                Assert.Contains("120", GameSession.Texts(rank));

                GameSession.Click("select_button_controller/tab_guild");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(rank).Contains("Guild A") && GameSession.Texts(rank).Contains("25%")),
                    "the guilds' share is not shown");
                Assert.DoesNotContain("120", GameSession.Texts(rank));

                GameSession.Reply("RESP_WORLD_BOSS_RANK_INFO", "{ \"type\": \"WorldBoss.RespRankInfo\", \"fields\": { \"res_code\": 2 } }");
                GameSession.Click("select_button_controller/tab_personal");
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_daily_boss_17", 2, WorldBossRankType.PersonalRank)), "no alert of the refused list");
            }
            finally
            {
                // The boss view asks for the battle every 5 s: closed while its reply files stand, no poll meets an empty reply.
                GameSession.ToMainScreen();
            }
        }

        [Fact]
        public void RefusedBossInfoShowsItsCodeAndKeepsTheBoss()
        {
            WorldBossState before;
            OpenBoss("\"res_code\": 3, \"boss_id\": 1, \"state\": 4", out before);
            Assert.True(GameSession.Alerted(TextCsv.Load("UI_daily_boss_15", 3)), "no alert of the refusal");
            Assert.Equal(before, WorldBossManager.Instance.State);
        }
    }
}
