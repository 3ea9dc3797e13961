/*
 * Drives the cultivation screen through simulated taps and checks each tab's numbers, the requests
 * counted on the fake server and the popups that follow. Most tests reach the screen through
 * OpenCultivation, which builds on the hero detail path; the gene and bond tests reuse it as well.
 * Tests that change shared state first read the hero's level and exp, the player's gold or the
 * raycast switch's isOpen. They put these back in a finally block and return to the main screen so
 * the next test in the collection starts from there. Bag and gold changes go through server
 * pushes, and each push is awaited until the managers report the new value.
 */
using System.Linq;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superGraphicRaycast;
using game.common;
using game.data;
using game.modules.hero;
using game.modules.hero.starlevel;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Hero cultivation: the hero detail's strengthen button opens HeroView; its breakthrough tab
    /// shows the next quality's level requirement (quality_fame_big row 3: level 20); the star tab shows the star-up
    /// cost of the hero's star row (hero_star row 2: 10 fragments, 1000 gold) against the fragments owned (none).
    /// At level 20 (set by the test and given back) hero 1001, its ranks all locked, may break through: the breakthrough
    /// effect takes the button's place and the server's success opens LitreQualitySucceed. With ten fragments (2051001)
    /// and 1000 gold (the server's pushes give them and take them back) the star-up is sent; its success fades the view,
    /// moves the role, plays its victory camera clip and opens the star-up popup (UIHeroStarUpPrefab); the popup's last
    /// tap puts the stage back and the stars' effects (eff_sstar_03, eff_jiaxing_01) give the touches back when they stop.
    /// </summary>
    [Collection("Game")]
    public class HeroCultivateTests
    {
        /// <summary>
        /// Shared entry to HeroView: opens the hero detail the way HeroDetailTests does, taps the
        /// strengthen button and asserts the view is shown. The gene and bond tests start here too.
        /// </summary>
        internal static HeroView OpenCultivation()
        {
            HeroDetailTests.OpenHeroDetail();
            GameSession.Click("btn_equip_qh");
            HeroView view = GameSession.Shown<HeroView>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void StrengthenOpensBreakthroughWithTheNextQualitysLevel()
        {
            HeroView view = OpenCultivation();
            // Panel_grade_dw is the breakthrough tab. The "20" is searched among all of the view's
            // texts rather than in one named label.
            GameSession.Click("Panel_grade_dw");
            Assert.NotNull(GameSession.Shown<HeroQualitySubView>());
            Assert.Contains("20", GameSession.Texts(view));
        }

        [Fact]
        public void StarTabShowsTheStarUpCostAgainstTheFragmentsOwned()
        {
            HeroView view = OpenCultivation();
            GameSession.Click("Panel_grade_xj");
            HeroStarSubView star = GameSession.Shown<HeroStarSubView>();
            Assert.NotNull(star);
            string[] texts = GameSession.Texts(star);
            // The 0/10 reads as fragments owned over the star row's cost. With no fragments
            // pushed, the owned count is zero.
            Assert.Contains("0/10", texts);
            Assert.Contains("1000", texts);
        }

        [Fact]
        public void StarUpWithoutEnoughFragmentsShowsWhereToGetThemAndSendsNothing()
        {
            OpenCultivation();
            GameSession.Click("Panel_grade_xj");
            Assert.NotNull(GameSession.Shown<HeroStarSubView>());
            // The request count is taken before the tap, and only requests after it are searched,
            // so earlier sends in the session do not count.
            int sent = GameSession.Server.Requests.Length;
            GameSession.Click("btn_starlevel_sx");
            Assert.NotNull(GameSession.Shown<UIResourceJumpView>());
            Assert.DoesNotContain(Command.REQ_UPSTAR, GameSession.Server.Requests.Skip(sent));
        }

        /// <summary>
        /// Counts every past request of that command in the session, so tests compare the count
        /// before and after a tap rather than expecting zero.
        /// </summary>
        static int Sent(Command request) { return GameSession.Server.Requests.Count(r => r == request); }

        /// <summary>
        /// Starts the session before reading the manager. Tests change the returned object's fields
        /// in place before they open the screen.
        /// </summary>
        static HeroData Hero1001() { GameSession.Start(); return HeroDataManager.Instance.getHeroDataByConfigId(1001); }

        // The hero's level and experience (hero_level_exp rows 110019 and 110020: 19000 to 21000 exp at level 20).
        static void Level(HeroData hero, int level, uint exp)
        {
            // Writes straight into the hero's info without any server message. Callers save the
            // old pair first and call this again in finally to restore it.
            hero.heroInfoAll.hero.level = level;
            hero.heroInfoAll.hero.exp = exp;
        }

        [Fact]
        public void BreakthroughAtTheNextQualitysLevelOpensTheSuccessPopup()
        {
            HeroData hero = Hero1001();
            // Saved so the finally block can put hero 1001 back at its login level and exp for the
            // other tests.
            int level = hero.heroInfoAll.hero.level;
            uint exp = hero.heroInfoAll.hero.exp;
            try
            {
                // Level 20 meets the breakthrough requirement, and 19500 exp lies inside that
                // level's span.
                Level(hero, 20, 19500);
                OpenCultivation();
                GameSession.Click("Panel_grade_dw");
                Assert.NotNull(GameSession.Shown<HeroQualitySubView>());
                // Counted before the tap, so the later check proves exactly one breakthrough
                // request went out.
                int sent = Sent(Command.REQ_UPBGQUA);
                // At level 20 the breakthrough effect stands where the button was, so the tap goes
                // to the effect's object rather than to btn_tp.
                GameSession.Click("eff_UIHeroDanPrefab_tupo");
                LitreQualitySucceed popup = GameSession.Shown<LitreQualitySucceed>();
                Assert.NotNull(popup);
                // The popup must show the hero's fight power as read after the success.
                Assert.Contains(hero.FightPower.ToString(), GameSession.Texts(popup));
                Assert.Equal(sent + 1, Sent(Command.REQ_UPBGQUA));
                // A second on, the gene effects the breakthrough unlocks (gene 11's 110101 and 110201, no condition) pop up over it.
                GeneUnlockView gene = GameSession.Shown<GeneUnlockView>();
                Assert.NotNull(gene);
                // The gene popup covers the success popup, so it is closed first. Each close is
                // awaited with RunUntil rather than checked at once.
                GameSession.Click(PublicTools.FindChild(gene.gameObject, "Image_click"));
                Assert.True(GameSession.RunUntil(() => GameSession.Active<GeneUnlockView>() == null), "the gene popup did not close");
                GameSession.Click(PublicTools.FindChild(popup.gameObject, "Image_click"));
                Assert.True(GameSession.RunUntil(() => GameSession.Active<LitreQualitySucceed>() == null), "the success popup did not close");
                // With both popups gone, the breakthrough tab must still be active.
                Assert.NotNull(GameSession.Active<HeroQualitySubView>());
            }
            finally
            {
                // Runs whether or not an assert failed, so the shared hero never stays at level
                // 20.
                Level(hero, level, exp);
                GameSession.ToMainScreen();
            }
        }

        /// <summary>Below level 20 the tap only tells the level needed; at level 20 a refusal alerts and opens nothing.</summary>
        [Fact]
        public void ABreakthroughBelowItsLevelOrRefusedAlertsAndOpensNoPopup()
        {
            HeroData hero = Hero1001();
            int level = hero.heroInfoAll.hero.level;
            uint exp = hero.heroInfoAll.hero.exp;
            try
            {
                OpenCultivation();
                GameSession.Click("Panel_grade_dw");
                int sent = Sent(Command.REQ_UPBGQUA);
                // At the login level, which is below 20, the plain btn_tp button is shown. Its tap
                // only alerts, so the request count must not change.
                GameSession.Click("btn_tp");
                Assert.True(GameSession.Alerted("The hero must reach level 20 to break through."), "no alert of the level needed");
                Assert.Equal(sent, Sent(Command.REQ_UPBGQUA));

                // Second half: raise the hero to 20 and reopen the screen so it shows the
                // breakthrough effect again.
                Level(hero, 20, 19500);
                OpenCultivation();
                GameSession.Click("Panel_grade_dw");
                // The refusal (retcode 1) is set before the tap that sends REQ_UPBGQUA, so it is
                // in place when the request goes out.
                GameSession.Reply("RET_UPBGQUA", "{ \"type\": \"MsgPb.RetUpBgqua\", \"fields\": { \"typeID\": 1001, \"retcode\": 1 } }");
                GameSession.Click("eff_UIHeroDanPrefab_tupo");
                Assert.True(GameSession.Alerted("The upgrade failed. Please try again."), "no alert of the refusal");
                // Exactly one request went out: the refusal comes from the server's reply, not
                // from a check on the client.
                Assert.Equal(sent + 1, Sent(Command.REQ_UPBGQUA));
                Assert.Null(GameSession.Active<LitreQualitySucceed>());
            }
            finally
            {
                Level(hero, level, exp);
                GameSession.ToMainScreen();
            }
        }

        // Quality-up: hero 1002's strength rank (level 1, quality_fame_small row 102) opens its training, which shows the
        // next rank (row 103: +2, 400 gold, three quality stones 4010001, attack +20). Without the stones it is refused;
        // with them the training is sent (REQ_UPSMALLQUA).
        [Fact]
        public void StrengthTrainingShowsItsMaterialsAndIsSentWithThem()
        {
            GameSession.Start();
            // The player's gold is saved. Gold(400) then sets it to exactly the training's 400
            // gold cost.
            int gold = UserManager.Instance.UserInfo.gold;
            try
            {
                Gold(400);
                GameSession.Open();
                // OpenCultivation does not choose the hero, so here the card whose name text holds
                // ">Hero Two<" is awaited and its own detail button is tapped.
                GameSession.Click("sub_btn_js_110200");
                game.modules.card.CardLibraryView library = GameSession.Shown<game.modules.card.CardLibraryView>();
                game.modules.card.CardHeroCell card = null;
                Assert.True(GameSession.RunUntil(() => (card = library.GetComponentsInChildren<game.modules.card.CardHeroCell>(false)
                    .FirstOrDefault(c => GameSession.Texts(c).Any(t => t.Contains(">Hero Two<")))) != null), "no card of hero 1002");
                GameSession.Click(PublicTools.FindChild(card.gameObject, "btn_yc"));
                GameSession.Click("btn_equip_qh");
                GameSession.Click("Panel_grade_dw");
                Assert.NotNull(GameSession.Shown<HeroQualitySubView>());
                // Panel_str is the strength rank. Its info view's counts are awaited as 0/3 before
                // the other texts are checked.
                GameSession.Click("Panel_str");
                HeroQualityInfoView info = GameSession.Shown<HeroQualityInfoView>();
                Assert.NotNull(info);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(info).Contains("0/3")), "the stones needed are not shown");
                // +2, +20 and 400 are the next rank's step, its attack gain and its gold cost.
                Assert.Contains("+2", GameSession.Texts(info));
                Assert.Contains("+20", GameSession.Texts(info));
                Assert.Contains("400", GameSession.Texts(info));

                int sent = Sent(Command.REQ_UPSMALLQUA);
                GameSession.Click("btn_xx");
                // With no stones, the tap alerts with the text table's entry and sends nothing.
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_hero_qualityup_lack_item")), "no alert of the missing stones");
                Assert.Equal(sent, Sent(Command.REQ_UPSMALLQUA));

                // Three stones meet the 0/3 need. The send is awaited rather than checked at once.
                Stones(3);
                GameSession.Click("btn_xx");
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_UPSMALLQUA) == sent + 1), "the training was not sent");
            }
            finally
            {
                // Leaves the screens first, then removes the stones and restores the saved gold.
                GameSession.ToMainScreen();
                Stones(0);
                Gold(gold);
            }
        }

        /// <summary>
        /// Sets the count of stone 4010001 by server push. A positive count pushes an add with that
        /// num; zero or below takes the delete branch by uid. It then waits until BagManager
        /// reports exactly that count.
        /// </summary>
        static void Stones(int num)
        {
            if (num > 0) GameSession.Server.Push(Command.RET_ADDITEM, "{ \"type\": \"MsgPb.Additem\", \"fields\": { \"packtype\": 1, \"item\": { \"uid\": 4010001, \"itemid\": 4010001, \"num\": " + num + " } } }");
            else GameSession.Server.Push(Command.RET_DELITEM, "{ \"type\": \"MsgPb.Delitem\", \"fields\": { \"packtype\": 1, \"uid\": 4010001 } }");
            Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4010001).num == num), "the stones were not synced");
        }

        // The server's pushes: the hero's fragments in the bag and the player's gold.
        static void Fragments(int num)
        {
            // Same pattern as Stones for fragment 2051001, the hero's star-up material.
            if (num > 0) GameSession.Server.Push(Command.RET_ADDITEM, "{ \"type\": \"MsgPb.Additem\", \"fields\": { \"packtype\": 1, \"item\": { \"uid\": 2051001, \"itemid\": 2051001, \"num\": " + num + " } } }");
            else GameSession.Server.Push(Command.RET_DELITEM, "{ \"type\": \"MsgPb.Delitem\", \"fields\": { \"packtype\": 1, \"uid\": 2051001 } }");
            Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(2051001).num == num), "the fragments were not synced");
        }

        static void Gold(int num)
        {
            // The wait expects gold to equal num afterwards, so callers pass the total they want:
            // 1000 for the star-up, or the saved gold to restore it.
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": 0, \"num\": " + num + " } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.gold == num), "the gold was not synced");
        }

        /// <summary>
        /// Asserts 10/10, so callers must push ten fragments before calling; without them this
        /// check fails before any tap.
        /// </summary>
        static HeroStarSubView OpenStarUp()
        {
            OpenCultivation();
            GameSession.Click("Panel_grade_xj");
            HeroStarSubView star = GameSession.Shown<HeroStarSubView>();
            Assert.NotNull(star);
            Assert.Contains("10/10", GameSession.Texts(star));
            return star;
        }

        [Fact]
        public void StarUpWithTheFragmentsAndGoldPlaysTheStarUpAndShowsItsPopup()
        {
            GameSession.Start();
            int gold = UserManager.Instance.UserInfo.gold;
            // Saved to compare against once the popup closes and touches come back.
            int open = SuperGraphicRaycastScript.Instance.isOpen;
            try
            {
                // Ten fragments and 1000 gold match the star row's cost exactly.
                Fragments(10);
                Gold(1000);
                OpenStarUp();
                int sent = Sent(Command.REQ_UPSTAR);
                GameSession.Click("btn_starlevel_sx");
                UIHeroStarUpPrefab popup = GameSession.Shown<UIHeroStarUpPrefab>();
                Assert.NotNull(popup);
                Assert.Contains(HeroView.Instance.CurrentHeroData.FightPower.ToString(), GameSession.Texts(popup));
                Assert.Equal(sent + 1, Sent(Command.REQ_UPSTAR));
                // When the popup shows, the star animations are no longer flagged as playing and
                // the view has faded to alpha 0 behind it.
                Assert.False(HeroStarSubView.IsPlayingAnimations);
                Assert.Equal(0f, HeroView.Instance.canvasGroup.alpha);
                // Each tap shows the popup's next page; the last closes it and puts the view back.
                Assert.True(GameSession.RunUntil(() =>
                {
                    // Each pass returns true once the popup is gone; otherwise it taps BackClick
                    // and waits 10 before checking again. So any number of pages closes.
                    if (GameSession.Active<UIHeroStarUpPrefab>() == null) return true;
                    Player.Host.Click("BackClick");
                    Player.Host.Wait(10);
                    return false;
                }), "the star-up popup did not close");
                // Alpha 1 shows the view came back when the popup's last page closed.
                Assert.Equal(1f, HeroView.Instance.canvasGroup.alpha);
                // Touches come back only when the star effects stop, so this is awaited rather
                // than asserted at once.
                Assert.True(GameSession.RunUntil(() => SuperGraphicRaycastScript.Instance.isOpen == open), "the view did not take touches again");
                Assert.NotNull(GameSession.Active<HeroStarSubView>());
            }
            finally
            {
                GameSession.ToMainScreen();
                Fragments(0);
                Gold(gold);
            }
        }

        [Fact]
        public void ARefusedStarUpAlertsAndPlaysNothing()
        {
            GameSession.Start();
            int gold = UserManager.Instance.UserInfo.gold;
            try
            {
                Fragments(10);
                Gold(1000);
                OpenStarUp();
                // The refusal is set before the star-up tap, as in the breakthrough test.
                GameSession.Reply("RET_UPSTAR", "{ \"type\": \"MsgPb.RetUpStar\", \"fields\": { \"typeID\": 1001, \"retcode\": 1 } }");
                GameSession.Click("btn_starlevel_sx");
                Assert.True(GameSession.Alerted("The upgrade failed. Please try again."), "no alert of the refusal");
                Assert.False(HeroStarSubView.IsPlayingAnimations);
                // A refusal leaves the view unfaded, starts no animation and opens no popup.
                Assert.Equal(1f, HeroView.Instance.canvasGroup.alpha);
                Assert.Null(GameSession.Active<UIHeroStarUpPrefab>());
            }
            finally
            {
                GameSession.ToMainScreen();
                // Removes the fragments and restores gold after leaving the screens, so later
                // tests see the bag and purse as they were at login.
                Fragments(0);
                Gold(gold);
            }
        }
    }
}
