using System.Linq;
using game.common;
using game.modules.card;
using game.modules.embattle;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Swap hero: a hero's slot in the formation (sub_btn_bz_110300) opens CardChangeView with the heroes not
    /// placed; tapping one sends REQ_UP_FORMATION for that slot, and the server's RET_UP_FORMATION push (the line-up it
    /// keeps) closes the swap list back to the formation, which shows the new hero. The server's push is the test's:
    /// the line-up the server keeps is its own state. The player's line-up is put back at the end.
    /// </summary>
    [Collection("Game")]
    public class HeroSwapTests
    {
        const string Formation = "{ \"type\": \"MsgPb.RetFormation\", \"fields\": { \"type\": 1, \"hero_pos\": [ {0} ] } }";
        const string Shipped = "{ \"heroid\": 1001, \"pos\": 1 }, { \"heroid\": 1002, \"pos\": 4 }";

        static void PushFormation(GameServer.Server server, string heroPos)
        {
            server.Push(Command.RET_UP_FORMATION, Formation.Replace("{0}", heroPos));
        }

        /// <summary>Leaves the panel by the back button, as a person does: the formation and swap views take their
        /// model again only after their own Back.</summary>
        internal static void Leave<T>() where T : UnityEngine.Component
        {
            if (GameSession.Active<T>() == null) return;
            GameSession.Click("btn_black");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<T>() == null), typeof(T).Name + " stays open");
        }

        static CardChangeView OpenSwapForFirstSlot()
        {
            GameSession.Click("sub_btn_bz_110300");
            Assert.NotNull(GameSession.Shown<UIEmbattleView>());
            GameSession.Click("Hero_info_pos_0/UIHeroLeverUPPrefabNew(Clone)");
            CardChangeView view = GameSession.Shown<CardChangeView>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void FormationSlotOpensTheSwapListAndTheChosenHeroTakesTheSlot()
        {
            GameServer.Server server = GameSession.Open();
            PushFormation(server, "{ \"heroid\": 1001, \"pos\": 1 }");
            Assert.True(GameSession.RunUntil(() => !EmbattleDataManager.Instance.HeroIsOn(1002)));
            try
            {
                CardChangeView view = OpenSwapForFirstSlot();
                // The one hero not placed, with its level.
                Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<CardChangeCell>(false).Length == 1),
                    "the swap list does not show the one hero not placed");
                string[] texts = GameSession.Texts(view);
                Assert.Contains(texts, t => t.Contains(TextCsv.Load("hero_name_1002")));
                Assert.Contains("12", texts);

                GameSession.Click(view.GetComponentsInChildren<CardChangeCell>(false)[0].gameObject);
                Assert.True(GameSession.RunUntil(() => server.Requests.Contains(Command.REQ_UP_FORMATION)));
                PushFormation(server, "{ \"heroid\": 1002, \"pos\": 1 }");
                UIEmbattleView embattle = GameSession.Shown<UIEmbattleView>();
                Assert.True(GameSession.RunUntil(() => GameSession.Active<CardChangeView>() == null), "the swap list stays open");
                Assert.True(EmbattleDataManager.Instance.HeroIsOn(1002));
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(embattle).Contains("12")
                    && !GameSession.Texts(embattle).Contains("7")), string.Join(" | ", GameSession.Texts(embattle)));
            }
            finally
            {
                PushFormation(server, Shipped);
                GameSession.RunUntil(() => EmbattleDataManager.Instance.HeroIsOn(1001) && EmbattleDataManager.Instance.HeroIsOn(1002));
                Leave<CardChangeView>();
                Leave<UIEmbattleView>();
            }
        }

        [Fact]
        public void WithEveryHeroPlacedTheListIsEmptyAndARebirthSwapIsChosenWithoutARequest()
        {
            // The shipped line-up places both heroes: no one to swap in, the hint and the draw-card button instead.
            GameSession.Open();
            CardChangeView view = OpenSwapForFirstSlot();
            Assert.Empty(view.GetComponentsInChildren<CardChangeCell>(false));
            Assert.True(view.transform.Find("btn_qw").gameObject.activeSelf);
            Leave<CardChangeView>();
            Leave<UIEmbattleView>();

            // From the hero rebirth (hero 1001) the choice only changes the hero shown there: nothing is sent.
            HeroDetailTests.OpenHeroDetail();
            GameSession.Click("btn_equip_cs");
            game.modules.modules.HeroRebirth.HeroRebirthView rebirth = GameSession.Shown<game.modules.modules.HeroRebirth.HeroRebirthView>();
            Assert.NotNull(rebirth);
            GameSession.Click("btn_equip_gh");
            view = GameSession.Shown<CardChangeView>();
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<CardChangeCell>(false).Length == 1), "no other hero listed");
            int sent = GameSession.Server.Requests.Length;
            GameSession.Click(view.GetComponentsInChildren<CardChangeCell>(false)[0].gameObject);
            Assert.True(GameSession.RunUntil(() => GameSession.Active<CardChangeView>() == null), "the swap list stays open");
            rebirth = GameSession.Shown<game.modules.modules.HeroRebirth.HeroRebirthView>();
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(rebirth).Any(t => t.Contains(TextCsv.Load("hero_name_1002")))),
                string.Join(" | ", GameSession.Texts(rebirth)));
            Assert.DoesNotContain(Command.REQ_UP_FORMATION, GameSession.Server.Requests.Skip(sent));
        }
    }
}
