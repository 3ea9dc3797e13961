using System.Linq;
using Assets.Scripts.lib.publicTools;
using game.common;
using game.modules.share;
using game.modules.WorldBoss;
using UnityEngine;
using Xunit;

namespace Game.Tests.DailyActivity
{
    /// <summary>
    /// World boss in the running game: the challenges' world boss card opens WorldBossView, which asks for
    /// the boss (REQ_WORLD_BOSS_INFO): a boss being fought shows its hit points left; a refused request shows its
    /// code and leaves the boss as it was. Its fight is replayed as the fight's report (the game plays no battle scene for it).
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

            // The fight's info, asked every few seconds, shows the hit points it brings at once.
            GameSession.Reply("RESP_WORLD_BOSS_BATTLE_INFO", "{ \"type\": \"WorldBoss.RespBattleInfo\", \"fields\": {"
                + " \"respHp\": { \"left_hp\": 250 }, \"respRankInfo\": {}, \"respBattleReport\": {} } }");
            int sent = GameSession.Server.Requests.Length;
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQ_WORLD_BOSS_BATTLE_INFO)), "no fight info asked");
            Player.Host.Wait(30);
            Assert.Contains("25%", GameSession.Texts(view));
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
                // The players' damage as a share of the boss's hit points, as the boss view's own ranking shows it.
                Assert.Contains("36%", GameSession.Texts(rank));
                Assert.Contains("12%", GameSession.Texts(rank));

                GameSession.Click("select_button_controller/tab_guild");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(rank).Contains("Guild A") && GameSession.Texts(rank).Contains("25%")),
                    "the guilds' share is not shown");
                Assert.DoesNotContain("12%", GameSession.Texts(rank));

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

        // The fight button sends REQ_WORLD_BOSS_BATTLE; its reply is replayed as the fight's report (WBSimulationFightView),
        // skipped after its count-down: the awards the reply carries are shown and the report ends on its damage; closed,
        // the boss view is back with the fight button in its cool-down.
        [Fact]
        public void FightReplaysTheReportWithItsDamageAndAwards()
        {
            WorldBossState before;
            WorldBossView view = OpenBoss("\"res_code\": 0, \"boss_id\": 1, \"state\": 2, \"left_hp\": 400, \"total_hp\": 1000", out before);
            GameSession.Reply("RESP_WORLD_BOSS_BATTLE", "{ \"type\": \"WorldBoss.RespBattle\", \"fields\": { \"res_code\": 0, \"damage\": 120,"
                + " \"awards\": [ { \"id\": 4020201, \"count\": 2 } ], \"abs\": {} } }");
            try
            {
                GameObject fightButton = GameSession.Click("Btn_kszd");
                WBSimulationFightView fight = GameSession.Shown<WBSimulationFightView>();
                Assert.NotNull(fight);
                GameSession.Click("btn_tg", go => PointerClickComponent.Get(go).OnClick != null);
                UIAcquireGoodsView got = GameSession.Shown<UIAcquireGoodsView>();
                Assert.NotNull(got);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(got).Contains(TextCsv.Load("item_name_4020201"))), "the fight's awards are not shown");
                string damage = "\n" + TextCsv.Load("UI_daily_boss_40", TextCsv.Load("wboss_name_1"), 120);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(fight).Contains(damage)), "the fight's damage is not shown");

                GameSession.Click(PublicTools.FindChild(got.gameObject, "btn_qd"));
                GameSession.Click("btn_tg", go => GameSession.Texts(fight).Contains(TextCsv.Load("UI_daily_boss_42")));
                Assert.True(GameSession.RunUntil(() => GameSession.Active<WBSimulationFightView>() == null && view.gameObject.activeInHierarchy),
                    "the boss view is not back");
                Assert.False(PointerClickComponent.Get(fightButton).enabled, "the fight button takes taps in its cool-down");
            }
            finally
            {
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
