using System.Linq;
using game.common;
using game.modules.herorebirth;
using game.modules.modules.HeroRebirth;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Hero rebirth: the hero detail's rebirth button opens HeroRebirthView (WrapView(JHeroRebirth)) with a
    /// button per reset kind (reborn.csv: each costs 10 diamonds 4050001). The level reset is open from level 2 and
    /// lists the experience refund: 90% of the hero's 2400 exp as exp items, largest first (2160: two 1000s, one 100,
    /// six 10s: three kinds), and the level row's reborn cost (5). The breakthrough reset needs quality 2 (locked).
    /// </summary>
    [Collection("Game")]
    public class HeroRebirthTests
    {
        static HeroRebirthView OpenRebirth()
        {
            HeroDetailTests.OpenHeroDetail();
            GameSession.Click("btn_equip_cs");
            HeroRebirthView view = GameSession.Shown<HeroRebirthView>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void LevelResetListsTheExperienceRefundAsExpItemsAndItsCost()
        {
            OpenRebirth();
            GameSession.Click("Image_jinyan");
            HeroRebirthInfoView info = GameSession.Shown<HeroRebirthInfoView>();
            Assert.NotNull(info);
            Assert.True(GameSession.RunUntil(() => info.GetComponentsInChildren<HeroRebirthItemCell>(false).Length == 3),
                "the refund is not three kinds of exp items");
            string[] texts = GameSession.Texts(info);
            Assert.Contains("5", texts);
            Assert.Contains("10", texts);
            Assert.Contains(texts, t => t.Contains(TextCsv.Load("item_name_4020204")));
        }

        /// <summary>An accepted level reset plays the rebirth effect, taking no taps; at its end (effect_stop) the refund is shown.</summary>
        [Fact]
        public void AnAcceptedLevelResetShowsTheRefundWhenItsEffectEnds()
        {
            GameSession.Start();
            GameSession.Server.Push(Command.RET_ADDITEM, "{ \"type\": \"MsgPb.Additem\", \"fields\": { \"packtype\": 1, \"item\": { \"uid\": 4050001, \"itemid\": 4050001, \"num\": 10 } } }");
            try
            {
                Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4050001).num == 10), "the diamonds did not reach the bag");
                OpenRebirth();
                GameSession.Reply("RET_BORN", "{ \"type\": \"MsgPb.RetBorn\", \"fields\": { \"retcode\": 0, \"items\": [ { \"item_id\": 4020204, \"num\": 2 } ] } }");
                GameSession.Click("Image_jinyan");
                Assert.NotNull(GameSession.Shown<HeroRebirthInfoView>());
                GameSession.Click("Btn_cs");
                // While the effect plays, the game's input is closed: a tap on the level reset reaches nothing.
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("eff_fighter_revivie") != null), "no rebirth effect");
                Assert.NotNull(Player.Host.FindActive("Image_jinyan"));
                Assert.False(Player.Host.Click("Image_jinyan"));
                UIAcquireGoodsView got = GameSession.Shown<UIAcquireGoodsView>();
                Assert.NotNull(got);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(got).Contains(TextCsv.Load("item_name_4020204"))), "the refund is not shown");
            }
            finally
            {
                GameSession.ToMainScreen();
                GameSession.Server.Push(Command.RET_DELITEM, "{ \"type\": \"MsgPb.Delitem\", \"fields\": { \"packtype\": 1, \"uid\": 4050001 } }");
                Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4050001).num == 0), "the diamonds stayed in the bag");
            }
        }

        [Fact]
        public void LockedResetOpensNothingAndAResetWithoutCrystalsSendsNoRequest()
        {
            OpenRebirth();
            GameSession.Click("Image_dw");
            Player.Host.Wait(30);
            Assert.Null(GameSession.Active<HeroRebirthInfoView>());

            // The player owns no diamonds: confirming the level reset is refused before any request.
            GameSession.Click("Image_jinyan");
            Assert.NotNull(GameSession.Shown<HeroRebirthInfoView>());
            int sent = GameSession.Server.Requests.Length;
            GameSession.Click("Btn_cs");
            Player.Host.Wait(30);
            Assert.DoesNotContain(Command.REQ_BORN, GameSession.Server.Requests.Skip(sent));
            Assert.NotNull(GameSession.Active<HeroRebirthInfoView>());
        }
    }
}
