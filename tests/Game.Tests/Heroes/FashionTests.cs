using System.Linq;
using Assets.Scripts.lib.publicTools;
using game.common;
using game.modules.battle;
using game.modules.fashion;
using jalvonia.game.common.manager;
using UnityEngine;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Fashion: the hero detail's costume button opens FashionView for a hero with more than one costume
    /// (hero 1001: hero_fashion rows 100101, which the hero wears, and 100102, on sale: item 4100102, 100 diamonds), a card
    /// for each costume. A costume the server's hero update (RET_HEROCHANGE) gives the hero has a wear button: it asks the
    /// server (REQ_CHGMODEL), whose model change (RET_SYNMODELCHG) shows it worn; the test gives the costume back. A
    /// costume on sale shows its price; its buy button asks a player without the diamonds to recharge, else asks to
    /// confirm and sends the purchase (REQ_BUYFASH); one the server accepts opens FashionShowView, whose backdrop is the
    /// hero's aptitude band (hero row 1001: aptitude 110). The tests set the player's diamonds and give them back.
    /// </summary>
    [Collection("Game")]
    public class FashionTests
    {
        static FashionView OpenCostumes()
        {
            HeroDetailTests.OpenHeroDetail();
            GameSession.Click("btn_equip_sz");
            FashionView view = GameSession.Shown<FashionView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<FashionCell>(false).Count(c => c.name.EndsWith("(Clone)")) == 2),
                "no card for each costume");
            return view;
        }

        // The costume's card, by the name it shows (hero_fashion_name).
        static GameObject Card(FashionView view, string name)
        {
            return view.GetComponentsInChildren<FashionCell>(false)
                .First(c => c.name.EndsWith("(Clone)") && GameSession.Texts(c).Contains(TextCsv.Load(name))).gameObject;
        }

        // The server's hero update: the costumes hero 1001 owns and the one it wears.
        static void Costumes(int worn, params int[] owned)
        {
            GameSession.Server.Push(Command.RET_HEROCHANGE, "{ \"type\": \"MsgPb.ChgHero\", \"fields\": { \"hero\": { \"typeID\": 1001, \"exp\": 2400, "
                + "\"level\": 7, \"quality\": 1, \"star\": 1, \"fquality\": 1, \"model\": " + worn + ", \"fashionlist\": [ "
                + string.Join(", ", owned.Select(id => "{ \"fashionid\": " + id + " }")) + " ] } } }");
            Assert.True(GameSession.RunUntil(() => FashionManager.Instance.GetHeroFashion(1001).Count == owned.Length
                && FashionManager.Instance.GetHeroCurrentFashion(1001).FashionID == worn), "the hero's costumes did not change");
        }

        [Fact]
        public void CostumeButtonOpensTheHerosCostumes()
        {
            FashionView view = OpenCostumes();
            string[] texts = GameSession.Texts(view);
            Assert.Contains(TextCsv.Load("hero_name_1001"), texts);
            Assert.Contains(TextCsv.Load("fashion_name_100102"), texts);
        }

        [Fact]
        public void AnOwnedCostumeIsWornOnceTheServerChangesTheModelAndARefusalAlerts()
        {
            GameSession.Start();
            Costumes(100101, 100101, 100102);
            try
            {
                FashionView view = OpenCostumes();
                GameObject wear = PublicTools.FindChild(Card(view, "fashion_name_100102"), "btn_use");
                Assert.True(wear.activeSelf, "the owned costume has no wear button");
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(wear);
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQ_CHGMODEL)), "no costume change was sent");
                GameSession.Server.Push(Command.RET_SYNMODELCHG, "{ \"type\": \"MsgPb.HeroModelChg\", \"fields\": { \"typeID\": 1001, \"model\": 100102 } }");
                Assert.True(GameSession.RunUntil(() => PublicTools.FindChild(Card(view, "fashion_name_100102"), "Text_ycd").activeSelf),
                    "the costume is not shown worn");

                GameSession.Reply("RET_CHGMODEL", "{ \"type\": \"MsgPb.RetChgModel\", \"fields\": { \"retcode\": 1 } }");
                GameSession.Click(PublicTools.FindChild(Card(view, "hero_name_1001"), "btn_use"));
                Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_38")), "no alert of the refusal");
                Assert.True(PublicTools.FindChild(Card(view, "fashion_name_100102"), "Text_ycd").activeSelf);
            }
            finally
            {
                GameSession.ToMainScreen();
                Costumes(100101, 100101);
            }
        }

        [Fact]
        public void ACostumeOnSaleOffersARechargeWithoutDiamondsElseConfirmsItsPurchase()
        {
            GameSession.Start();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int diamonds = user.ticket;
            try
            {
                user.ticket = 0;
                FashionView view = OpenCostumes();
                GameObject card = Card(view, "fashion_name_100102");
                Assert.Contains("100", GameSession.Texts(card.GetComponent<FashionCell>()));
                GameSession.Click(PublicTools.FindChild(card, "btn_gm"));
                UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("text_recharge"), GameSession.Texts(dialog));
                Assert.Null(GameSession.Active<FashionBuyPopView>());
                GameSession.ToMainScreen();

                // The server refuses: the hero has the costume already.
                user.ticket = 100;
                view = OpenCostumes();
                GameSession.Reply("RET_BUYFASH", "{ \"type\": \"MsgPb.RetBuyFash\", \"fields\": { \"retcode\": 1 } }");
                GameSession.Click(PublicTools.FindChild(Card(view, "fashion_name_100102"), "btn_gm"));
                FashionBuyPopView confirm = GameSession.Shown<FashionBuyPopView>();
                Assert.NotNull(confirm);
                Assert.Contains("100", GameSession.Texts(confirm));
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(PublicTools.FindChild(confirm.gameObject, "btn_gm"));
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQ_BUYFASH)), "no purchase was sent");
                Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_166")), "no alert of the refusal");
                Assert.Null(GameSession.Active<FashionShowView>());

                // The server accepts: the costume is shown on its hero over the hidden costumes, until its pose ends and a tap closes it.
                GameSession.Reply("RET_BUYFASH", "{ \"type\": \"MsgPb.RetBuyFash\", \"fields\": { \"retcode\": 0 } }");
                GameSession.Click(PublicTools.FindChild(Card(view, "fashion_name_100102"), "btn_gm"));
                GameSession.Click(PublicTools.FindChild(GameSession.Shown<FashionBuyPopView>().gameObject, "btn_gm"));
                FashionShowView show = GameSession.Shown<FashionShowView>();
                Assert.NotNull(show);
                Assert.Contains(TextCsv.Load("fashion_name_100102"), GameSession.Texts(show));
                Assert.False(view.gameObject.activeSelf);
                Assert.True(GameSession.RunUntil(() => PublicTools.FindChild(show.gameObject, "Text_finish_continue").activeSelf), "the pose did not end");
                GameSession.Click(PublicTools.FindChild(show.gameObject, "Image_click"));
                Assert.True(GameSession.RunUntil(() => GameSession.Active<FashionShowView>() == null), "the costume's show did not close");
                Assert.True(view.gameObject.activeSelf, "the costumes are not shown again");
            }
            finally
            {
                user.ticket = diamonds;
                GameSession.ToMainScreen();
            }
        }
    }
}
