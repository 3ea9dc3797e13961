/*
 * Walks a hero into an empty training seat. The test stages the train info and join replies, then
 * taps the hall's train button, the first seat's hero node and the hero card's train button, and
 * finally returns to the hall. The second train info reply, staged just before the join tap, is
 * what the seat shows afterwards.
 */
using System.Linq;
using game.common;
using game.modules.guild.guildTrainingCenter;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Training start: an open seat of the training centre (its empty model) offers the player's heroes; a hero's train
        // button seats it (REQ_CONSORTIA_TRAIN_JOIN), the choice closes and the seats asked for again show the hero there.
        [Fact]
        public void HeroSentToAnOpenSeatStartsTraining()
        {
            GameSession.Open();
            InGuild(3);
            // Both seats have hero_id 0, so both show as open, each with a hero_node.
            GameSession.Reply("RET_CONSORTIA_TRAIN_INFO", Msg("RetConsortiaTrainInfo", "\"retcode\": 0, \"items\": [ { \"id\": 1, \"hero_id\": 0 }, { \"id\": 2, \"hero_id\": 0 } ]"));
            GameSession.Reply("RET_CONSORTIA_TRAIN_JOIN", Msg("RetConsortiaTrainJoin", "\"retcode\": 0"));
            ClickHallButton("btn_train");
            GuildTrainingCenterView view = GameSession.Shown<GuildTrainingCenterView>();
            Assert.NotNull(view);
            WidgetSingleTrainingHero[] seats = null;
            // The seats are captured in the lambda. The wait also needs the first seat's hero_node
            // active in the hierarchy, since that node is what gets tapped.
            Assert.True(GameSession.RunUntil(() => (seats = view.GetComponentsInChildren<WidgetSingleTrainingHero>(false)).Length == 2
                && seats[0].transform.Find("hero_node").gameObject.activeInHierarchy), "the open seat is not shown");

            GameSession.Click(seats[0].transform.Find("hero_node").gameObject);
            WidgetGuildTrainingSettled choice = GameSession.Shown<WidgetGuildTrainingSettled>();
            Assert.NotNull(choice);
            WidgetSingleHeroCard card = null;
            // The card is picked by text containing the name of hero 1001, not by its position in
            // the list.
            Assert.True(GameSession.RunUntil(() => (card = choice.GetComponentsInChildren<WidgetSingleHeroCard>(false)
                .FirstOrDefault(c => GameSession.Texts(c).Any(t => t.Contains(HeroName(1001))))) != null), "no card for the hero");
            GameSession.Reply("RET_CONSORTIA_TRAIN_INFO", Msg("RetConsortiaTrainInfo", "\"retcode\": 0, \"items\": [ { \"id\": 1, \"hero_id\": 1001 }, { \"id\": 2, \"hero_id\": 0 } ]"));
            int joins = Sent(Command.REQ_CONSORTIA_TRAIN_JOIN);
            GameSession.Click(card.transform.Find("btn_xl").gameObject);
            // Both conditions must hold together: the choice has closed, and seat 0 now names hero
            // 1001 from the second info reply.
            Assert.True(GameSession.RunUntil(() => GameSession.Active<WidgetGuildTrainingSettled>() == null
                && GameSession.Texts(seats[0]).Any(t => t.Contains(HeroName(1001)))), "the choice did not close and the seat does not show the hero");
            Assert.Equal(joins + 1, Sent(Command.REQ_CONSORTIA_TRAIN_JOIN));

            // btn_black leaves the centre. The wait checks both the panel manager's main panel and
            // an active GuildSceneView.
            GameSession.Click("btn_black");
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.guildSceneView
                && GameSession.Active<game.modules.guild.guildScene.GuildSceneView>() != null), "the centre did not go back to the hall");
            Player.Host.Wait(60);
        }
    }
}
