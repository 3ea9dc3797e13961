using System;
using System.IO;
using System.Linq;
using game.common;
using game.modules.guild;
using game.modules.guild.guildbattle;
using game.modules.guild.guildTreasure.boss;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using MsgPb;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Guild battle by the server's time of day (society_battle_currency: sign-up 10:00, line-up 11:00): the server
        // time comes from the login's user info, so these tests log in again (as ReconnectTests do) and put the time
        // back; they run with the "Game Reconnect" collection, after the "Game" one.
        [Collection("Game Reconnect")]
        public class GuildBattleTimeTests : IDisposable
        {
            // Logs in again through the reconnect panel (a request the server leaves unanswered), the user info
            // (RET_USERINFO) with this server time in ms, or the shipped one (now) when null.
            static void LogIn(string msec)
            {
                GameSession.ToMainScreen();
                string shipped = File.ReadAllText(Path.Combine(GameServer.Server.DefaultDataDir, "replies", "RET_USERINFO.json"));
                GameSession.Reply("RET_USERINFO", msec == null ? shipped : shipped.Replace("\"msec\": ${now_ms}", "\"msec\": " + msec));
                GameSession.Server.Ignore(Command.REQUEST_CHANGE_TITLE);
                int logins = Sent(Command.REQLOINUSER);
                DOAService.Instance.CallRemote(Command.REQUEST_CHANGE_TITLE, new RequestChangeTitle { id = 3 }, Command.TITLE_OPERATE_RESULT, bytes => { });
                Assert.NotNull(GameSession.Shown<ReconnectManager>());
                GameSession.Click("btn_confirm");
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQLOINUSER) > logins
                    && DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameMain), "the game did not log in again");
                GameSession.ToMainScreen();
            }

            // Today at this local time of day, in ms since 1970 (TimeUtils reads the server time in the local zone).
            static string Today(double hours)
            {
                return (TimeUtils.ConvertDateTimeInt(DateTime.Today.AddHours(hours)) * 1000).ToString();
            }

            static UIGuildBattleView OpenBattle()
            {
                InGuild(3, ", \"join_consortia_battle_match\": true");
                GameSession.Reply("RET_CONSORTIA_BATTLE_INFO", Msg("RetConsortiaBattleInfo", "\"retcode\": 0,"
                    + " \"battle_position_count\": [ 3, 2, 1 ], \"rival_battle_position_count\": [ 4, 2, 1 ]"));
                ClickHallButton("btn_battle");
                UIGuildBattleView view = GameSession.Shown<UIGuildBattleView>();
                Assert.NotNull(view);
                return view;
            }

            public void Dispose()
            {
                GameSession.Reply("RET_CONSORTIA_INFO", Msg("RetConsortiaInfo", "\"retcode\": 1"));
                LogIn(null);
                Load();
            }

            // At 10:30 the battle view shows the sign-up panel, whose sign-up button joins the guild to the battle
            // (REQ_CONSORTIA_BATTLE_JOIN) and turns to signed up; at 11:30 it shows the line-up panel, a member's
            // line-up button and not the leader's adjust button.
            [Fact]
            public void SignUpAtHalfPastTenAndLineUpAtHalfPastEleven()
            {
                GameSession.Open();
                LogIn(Today(10.5));
                UIGuildBattleView view = OpenBattle();
                Assert.Equal(EGuildBattleType.SignUp, GuildManager.Instance.BattleStatus.CurrentStatus);
                Assert.True(GameSession.RunUntil(() => view.transform.Find("Panel_enroll").gameObject.activeSelf), "no sign-up panel");
                GameSession.Reply("RET_CONSORTIA_BATTLE_JOIN", Msg("RetConsortiaBattleJoin", "\"retcode\": 0"));
                int joins = Sent(Command.REQ_CONSORTIA_BATTLE_JOIN);
                GameSession.Click("btn_bm");
                Assert.True(GameSession.RunUntil(() => GuildManager.Instance.HasJoinBattle), "the guild did not join");
                Assert.Equal(joins + 1, Sent(Command.REQ_CONSORTIA_BATTLE_JOIN));
                Assert.True(view.transform.Find("Panel_enroll/btn_ybm").gameObject.activeSelf);
                Assert.False(view.transform.Find("Panel_enroll/btn_bm").gameObject.activeSelf);

                LogIn(Today(11.5));
                view = OpenBattle();
                Assert.True(GameSession.RunUntil(() => view.transform.Find("Panel_ready").gameObject.activeSelf), "no line-up panel");
                Assert.False(view.transform.Find("Panel_enroll").gameObject.activeSelf);
                Assert.True(view.transform.Find("Panel_ready/btn_zr").gameObject.activeSelf);
                Assert.False(view.transform.Find("Panel_ready/btn_tz").gameObject.activeSelf);

                // The line-up button opens the line-up (REQ_CONSORTIA_BATTLE_MEMBER_LIST): the commander, the captains and
                // the soldiers in order, the first time it opens.
                GameSession.Reply("RET_CONSORTIA_BATTLE_MEMBER_LIST", Msg("RetConsortiaBattleMemberList", "\"retcode\": 0,"
                    + " \"commander\": [ { \"role_id\": 9001, \"name\": \"Marlow\", \"icon\": 1, \"position\": 3, \"force\": 5200, \"feat\": 30 } ],"
                    + " \"captain\": [ { \"role_id\": 9002, \"name\": \"Ines\", \"icon\": 2, \"position\": 2, \"force\": 4100, \"feat\": 12 },"
                    + " { \"role_id\": 9003, \"name\": \"Oskar\", \"icon\": 1, \"force\": 3900 } ],"
                    + " \"soldier\": [ { \"role_id\": 9004, \"name\": \"Pia\", \"icon\": 1, \"position\": 1, \"force\": 2000, \"feat\": 3 } ]"));
                int lists = Sent(Command.REQ_CONSORTIA_BATTLE_MEMBER_LIST);
                GameSession.Click("btn_zr");
                UIGuildBattleLineUpView lineUp = GameSession.Shown<UIGuildBattleLineUpView>();
                Assert.NotNull(lineUp);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(lineUp).Contains("Oskar")), "the captains are not shown");
                Assert.Equal(lists + 1, Sent(Command.REQ_CONSORTIA_BATTLE_MEMBER_LIST));
                Assert.Equal(new[] { "Marlow", "5200", "30" }, SlotTexts(lineUp, "node_ts", 0));
                Assert.Equal(new[] { "Ines", "4100", "12" }, SlotTexts(lineUp, "Image_mj_fanwei", 0));
                Assert.Equal(new[] { "Oskar", "3900", "0" }, SlotTexts(lineUp, "Image_mj_fanwei", 1));
                Assert.Equal(string.Empty, lineUp.transform.Find("Image_mj_fanwei").GetChild(2).Find("Text_name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(string.Format(GuildTextConst.BattleText11, 2), lineUp.transform.Find("Image_mj_fanwei").GetChild(1).Find("Text_ranking_xf").GetComponent<UnityEngine.UI.Text>().text);
                // The soldier list: a cell a soldier and an empty one after them (a place to move a member to).
                UIGuildLineUpItem[] soldiers = lineUp.transform.Find("Image_xf_fanwei").GetComponentsInChildren<UIGuildLineUpItem>(false);
                Assert.Equal(2, soldiers.Length);
                Assert.Equal(new[] { "Pia", "2000", "3" }, SlotTexts(soldiers[0].transform));
                Assert.Equal(new[] { string.Empty, "0", "0" }, SlotTexts(soldiers[1].transform));
            }

            // Treasure boss fight at noon (fights are taken from 10:00 to 22:00): the boss view's challenge, refused as the
            // boss is beaten (its alert), then accepted (REQ_CONSORTIA_TREASURE_BATTLE): the reply's fight is played on the
            // area's stage (society_treasure_area custome_id) and its result shows the damage and the boss's health left;
            // a tap on it shows the area's award, whose closing brings the boss view back.
            [Fact]
            public void TreasureBossFightAtNoonShowsItsResult()
            {
                GameSession.Open();
                LogIn(Today(12));
                InGuild(3);
                GameSession.Reply("RET_CONSORTIA_TREASURE_INFO", Msg("RetConsortiaTreasureInfo", "\"retcode\": 0, \"challenge_times\": 1, \"items\": [ { \"area_id\": 1, \"boss_hp\": 40 } ]"));
                GameSession.Reply("RET_CONSORTIA_TREASURE_BATTLE", Msg("RetConsortiaTreasureBattle", "\"retcode\": 4"));
                ClickHallButton("btn_wharf");
                Assert.NotNull(GameSession.Shown<game.modules.guild.guildTreasure.GuildTreasureView>());
                GameSession.Click("Image_treasure_area_1");
                Assert.NotNull(GameSession.Shown<GuildTreasureHuntBossView>());
                GameSession.Click("btn_tz");
                Assert.True(GameSession.Alerted(GuildTextConst.TreasureHuntBossText5), "no alert that the boss is beaten");

                GameSession.Reply("RET_CONSORTIA_TREASURE_BATTLE", Msg("RetConsortiaTreasureBattle", "\"retcode\": 0, \"area_id\": 1, \"left_hp\": 10, \"seq\": { \"sucess_userid\": 1,"
                    + " \"mt1\": { \"userid\": 1, \"name\": \"player\", \"lv\": 1, \"icon\": 1, \"pvp_data\": [ { \"heroid\": 1002, \"uid\": 1002, \"pos\": 2, \"hp\": 100, \"lv\": 12, \"star\": 2, \"quality\": 1, \"fashion\": 100201 } ] },"
                    + " \"mt2\": { \"userid\": 0, \"name\": \"boss\", \"lv\": 10, \"icon\": 1, \"pvp_data\": [ { \"heroid\": 910201, \"uid\": 910201, \"pos\": 2, \"hp\": 40, \"lv\": 10 } ] },"
                    + " \"seqs\": [ { \"seqs\": [ { \"userid\": 1, \"skills\": [ { \"from\": 1002, \"skill\": 100101, \"efs\": [ { \"targetid\": 910201, \"hp_dec\": -30 } ] } ] }, { \"userid\": 0 } ] } ] }"));
                int fights = Sent(Command.REQ_CONSORTIA_TREASURE_BATTLE);
                GameSession.Click("btn_tz");
                game.modules.guild.guildTreasure.GuildTreasureBossResultView result = Campaign.BattleResultTests.ShownAtBattleEnd<game.modules.guild.guildTreasure.GuildTreasureBossResultView>();
                Assert.NotNull(result);
                Assert.Equal(fights + 1, Sent(Command.REQ_CONSORTIA_TREASURE_BATTLE));
                Assert.Equal(new[] { "30", "20%" }, new[] { "Text_hurt_num", "Text_damage_num" }.Select(n => result.transform.Find(n).GetComponent<UnityEngine.UI.Text>().text).ToArray());
                GameSession.Click(result.gameObject);
                UIAcquireGoodsView award = GameSession.Shown<UIAcquireGoodsView>();
                Assert.NotNull(award);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(award).Contains(TextCsv.Load("item_name_4010001"))), "the area's award is not shown");
                GameSession.Click("btn_qd");
                Assert.NotNull(GameSession.Shown<GuildTreasureHuntBossView>());
            }

            // A line-up slot's name, fight power and feats.
            static string[] SlotTexts(UIGuildBattleLineUpView lineUp, string node, int index)
            {
                return SlotTexts(lineUp.transform.Find(node).GetChild(index));
            }

            static string[] SlotTexts(UnityEngine.Transform slot)
            {
                return new[] { "Text_name", "Text_xf_zdl_num", "Text_xf_gx_num" }.Select(name => slot.Find(name).GetComponent<UnityEngine.UI.Text>().text).ToArray();
            }
        }
    }
}
