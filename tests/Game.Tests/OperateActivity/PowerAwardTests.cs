using System.Linq;
using Assets.Scripts.lib.superList;
using game.modules.operateactivity.oapoweraward;
using UnityEngine;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Combat-power awards: the main screen's btn_phjl (while activity 11 is open) opens UIOAPowerAwardView
    /// on its rank-rewards tab; it asks for the activity (REQ_DYNAMIC_ACTIVITY_RANK_AWARD) and shows the player's power
    /// and rank with the server's texts, the rank reward tiers, and on the power tab the power reward tiers.
    /// </summary>
    [Collection("Game")]
    public class PowerAwardTests
    {
        static UIOAPowerAwardView OpenAwards()
        {
            GameSession.Open();
            GameSession.ClickUpRight("btn_phjl");
            UIOAPowerAwardView view = GameSession.Shown<UIOAPowerAwardView>();
            Assert.NotNull(view);
            return view;
        }

        static int Tiers(Component view, string page)
        {
            Transform list = view.transform.Find(page + "/Panel_fanwei");
            return list == null ? 0 : list.GetComponentsInChildren<SuperListCell>(false).Length;
        }

        [Fact]
        public void PowerAwardButtonShowsTheRankRewardsAndATabShowsThePowerRewards()
        {
            UIOAPowerAwardView view = OpenAwards();
            // The shipped reply: the player 5th with 12345 power, two rank tiers, two power tiers.
            Assert.True(GameSession.RunUntil(() => Tiers(view, "Panel_phjl") == 2), "the rank rewards were not listed");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("My power: 12345", texts);
            Assert.Contains("My rank: 5", texts);
            Assert.Contains("The strongest teams win", texts);

            GameSession.Click("tab_zljl");
            Assert.True(GameSession.RunUntil(() => Tiers(view, "Panel_zljl") == 2), "the power rewards were not listed");
            Assert.Equal(0, Tiers(view, "Panel_phjl"));
            texts = GameSession.Texts(view);
            Assert.Contains("Every team that grows wins", texts);
            Assert.Contains("20000", texts);
        }

        // Rules the awards rest on.

        [Fact]
        public void ARefusedAwardInfoShowsNoPage()
        {
            GameServer.Server server = GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY_RANK_AWARD", "{ \"type\": \"MsgPb.RetDynamicActivityRankAward\", \"fields\": { \"ret_code\": 1 } }");
            int asked = server.Requests.Count(r => r == game.common.Command.REQ_DYNAMIC_ACTIVITY_RANK_AWARD);
            GameSession.ClickUpRight("btn_phjl");
            UIOAPowerAwardView view = GameSession.Shown<UIOAPowerAwardView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => server.Requests.Count(r => r == game.common.Command.REQ_DYNAMIC_ACTIVITY_RANK_AWARD) > asked));
            Player.Host.Wait(30);
            Assert.Equal(0, Tiers(view, "Panel_phjl") + Tiers(view, "Panel_zljl") + Tiers(view, "Panel_zlph"));
            Assert.DoesNotContain("My power: 12345", GameSession.Texts(view));
        }
    }
}
