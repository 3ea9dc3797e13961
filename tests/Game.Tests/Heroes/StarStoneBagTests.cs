/*
 * Drives the star-stone bag through its real UI with GameSession clicks, while the fake server
 * stands in for the game server. Server-side changes are made by pushing reply messages such as
 * RET_STONE_HERO, RET_CHANGE_STONE and RET_EXP_STONE, or by setting up a reply with
 * GameSession.Reply before the click that sends the request. Every test enters through OpenBag,
 * which walks from the main screen through the advisor and checks the two stones before returning
 * the bag. Each finally block pushes back any stone or experience change it made and returns to
 * the main screen, so the next test in the "Game" collection starts from the same login data.
 */
using System.Linq;
using game.common;
using game.common.info.data;
using game.modules.bianqiang;
using game.modules.hero;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Star stones on heroes. The player's star-stone bag holds two stones (the login data's stone pack) and
    /// seat 1 (starstone_seat row 1, unlocked by FuncXingYunSlot1) is free on both heroes: the get-stronger advisor
    /// lists the star-stone entry (stronger_hero row 111) with one seat to fill, and its go button opens the
    /// star-stone bag on slot 1, which lists the two stones. In the bag, hole 1 takes a stone (reaching resonance 1)
    /// and gives it back, a stone's enhance asks for the stone experience its next level costs (starstone_exp row 1:
    /// 100), and chosen stones break into stone experience.
    /// </summary>
    [Collection("Game")]
    public class StarStoneBagTests
    {
        /// <summary>
        /// All the checks live in OpenBag's asserts; the finally still returns to the main screen
        /// when one of them fails.
        /// </summary>
        [Fact]
        public void AdvisorsStarStoneEntryOpensTheBagWithItsTwoStones()
        {
            try
            {
                OpenBag();
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }

        [Fact]
        public void HoleOneTakesTheChosenStoneAndTakesItOff()
        {
            // heroId stays 0 until the bag has opened, and the finally pushes the removal only
            // when a hero was actually read.
            int heroId = 0;
            try
            {
                HeroXingYunBagView bag = OpenBag();
                heroId = bag.HeroListControl.CurrentSelectedHero.ID;
                // mSlots[0] is hole 1, and the bag opened from the advisor starts with it
                // selected; the next assert relies on that.
                HeroXingYunStoneSlotView hole = bag.mXingYunView.mSlots[0];
                Assert.Same(hole, bag.mXingYunView.CurrentSelectedSlot);
                ClickStone(bag, 901, "Attack stone");
                GameSession.Click(bag.BagStoneProperty.BtnEquip);
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQ_STONE_UP)), "no equip was sent");
                // The equip request alone changes nothing on screen: only this changeHerostone
                // push with pos 1 fills hole 1, and it has to name the selected hero.
                GameSession.Server.Push(Command.RET_STONE_HERO, "{ \"type\": \"MsgPb.changeHerostone\", \"fields\": { \"heroid\": " + heroId
                    + ", \"item\": { \"uid\": 901, \"itemid\": 5200001, \"level\": 1, \"pos\": 1 } } }");
                Assert.True(GameSession.RunUntil(() => hole.Stone != null && hole.Stone.uid == 901), "hole 1 does not show the stone");
                // Stone 901 is item 5200001, whose main attribute is attack.
                Assert.Equal("Attack", hole.MainAttrName.text);
                // One stone of a star or more reaches resonance 1 (starstone_fata row 1): its effect plays.
                Assert.True(GameSession.RunUntil(() => bag.mXingYunView.effGongMing.activeSelf), "the resonance does not play");

                // The other stone chosen beside the filled hole shows the hole's stone with its take-off button.
                ClickStone(bag, 902, "Defence stone +3");
                // Choosing stone 902 while hole 1 holds stone 901 shows the hole's stone in
                // EquippedStoneProperty, which is where the take-off button sits.
                Assert.True(GameSession.RunUntil(() => bag.EquippedStoneProperty.gameObject.activeInHierarchy), "the hole's stone is not shown");
                GameSession.Click(bag.EquippedStoneProperty.transform.Find("btn_unequip").gameObject);
                // Unlike the equip, the take-off is checked right after the click, with no server
                // push before the alert.
                Assert.True(GameSession.Alerted("The star stone was taken off."));
                Assert.Contains(Command.REQ_STONE_DOWN, GameSession.Server.Requests);
            }
            finally
            {
                // RET_STONE_DEL empties hole 1 again, so the seat is free for the advisor's "seats
                // to fill: 1" in later tests.
                if (heroId != 0)
                    GameSession.Server.Push(Command.RET_STONE_DEL, "{ \"type\": \"MsgPb.delHerostone\", \"fields\": { \"heroId\": " + heroId + ", \"pos\": 1 } }");
                GameSession.ToMainScreen();
            }
        }

        [Fact]
        public void EnhanceIsSentWithTheExperienceItCostsElseTheBagTurnsToBreakingStones()
        {
            try
            {
                // The experience is pushed before the bag opens, so the enhance panel reads 150,
                // which is above the level-2 cost of 100.
                GameSession.Server.Push(Command.RET_EXP_STONE, "{ \"type\": \"MsgPb.RoleStoneExp\", \"fields\": { \"exp\": 150 } }");
                HeroXingYunBagView bag = OpenBag();
                ClickStone(bag, 901, "Attack stone");
                GameSession.Click(bag.BagStoneProperty.transform.Find("btn_enhance").gameObject);
                HeroXingYunStoneEnhance enhance = GameSession.Shown<HeroXingYunStoneEnhance>();
                Assert.NotNull(enhance);
                Assert.True(GameSession.RunUntil(() => enhance.OwnExp.text == "150"), "the panel does not show the player's stone experience");
                Assert.Equal("100", enhance.CostExp.text);
                GameSession.Click(enhance.BtnEnhance.gameObject);
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQ_STONE_STR)), "no enhance was sent");
                // The granted enhance's change of the stone to level 2 shows its level-2 value (starstone_value_main: attack 100).
                GameSession.Server.Push(Command.RET_CHANGE_STONE, AttackStone(2));
                Assert.True(GameSession.RunUntil(() => enhance.StoneProperty.MainProperty.Value.text == "+100"), "the levelled stone's value is not shown");
                // Putting stone 901 back at level 1 keeps the shown cost at 100 for the refused
                // half of the test.
                GameSession.Server.Push(Command.RET_CHANGE_STONE, AttackStone(1));

                // The request count is taken before the push of 0 experience, so Skip(sent) sees
                // only what the second tap sends.
                int sent = GameSession.Server.Requests.Length;
                GameSession.Server.Push(Command.RET_EXP_STONE, "{ \"type\": \"MsgPb.RoleStoneExp\", \"fields\": { \"exp\": 0 } }");
                Assert.True(GameSession.RunUntil(() => enhance.OwnExp.text == "0"), "the panel does not follow the experience");
                GameSession.Click(enhance.BtnEnhance.gameObject);
                // With 0 experience the tap sends nothing; the enhance panel closes and the hero
                // list hides, which is the bag's break-stones view.
                Assert.True(GameSession.RunUntil(() => !bag.HeroListControl.gameObject.activeSelf && !enhance.gameObject.activeInHierarchy),
                    "the bag does not turn to breaking stones");
                Assert.DoesNotContain(Command.REQ_STONE_STR, GameSession.Server.Requests.Skip(sent));
            }
            finally
            {
                // Resets the experience and stone 901's level whether or not the asserts passed.
                GameSession.Server.Push(Command.RET_EXP_STONE, "{ \"type\": \"MsgPb.RoleStoneExp\", \"fields\": { \"exp\": 0 } }");
                GameSession.Server.Push(Command.RET_CHANGE_STONE, AttackStone(1));
                GameSession.ToMainScreen();
            }
        }

        [Fact]
        public void BreakingSendsTheChosenStonesAndShowsTheExperienceElseAlerts()
        {
            try
            {
                HeroXingYunBagView bag = OpenBag();
                // tab_decompose turns the bag to breaking stones; the hero list hiding is the sign
                // the switch happened.
                GameSession.Click(bag.TabControl.transform.Find("tab_decompose").gameObject);
                Assert.True(GameSession.RunUntil(() => !bag.HeroListControl.gameObject.activeSelf), "the bag does not turn to breaking stones");
                int sent = GameSession.Server.Requests.Length;
                // With no stone chosen, the break button only alerts and sends no
                // REQ_STONE_DECOMP.
                GameSession.Click(bag.DecomposeControl.BtnCompose.gameObject);
                Assert.True(GameSession.Alerted("Choose the stones to break."));
                Assert.DoesNotContain(Command.REQ_STONE_DECOMP, GameSession.Server.Requests.Skip(sent));

                // The answer is set up before the click, so the break request gets retcode 0 with
                // 35 experience and the goods view can open.
                GameSession.Reply("RET_STONE_DECOMP", "{ \"type\": \"MsgPb.retDecStone\", \"fields\": { \"retcode\": 0, \"exp\": 35 } }");
                GameSession.Click(Cell(bag, 902));
                Assert.Equal("620", bag.BagControl.Text_khd_num.text);          // its own 20 and its levels 2 and 3 (starstone_exp: 200, 400)
                GameSession.Click(bag.DecomposeControl.BtnCompose.gameObject);
                UIAcquireGoodsView got = GameSession.Shown<UIAcquireGoodsView>();
                Assert.NotNull(got);
                Assert.Contains(Command.REQ_STONE_DECOMP, GameSession.Server.Requests);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(got).Contains("Stone experience")), "the experience is not shown");
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }

        static string AttackStone(int level)
        {
            // Builds the Changestone body for stone 901 (item 5200001) at a given level; the tests
            // use it both to level the stone and to restore level 1.
            return "{ \"type\": \"MsgPb.Changestone\", \"fields\": { \"item\": { \"uid\": 901, \"itemid\": 5200001, \"level\": " + level + " } } }";
        }

        /// <summary>The main screen's advisor entry to the bag, which lists the two stones.</summary>
        static HeroXingYunBagView OpenBag()
        {
            GameSession.Open();
            GameSession.Click("btn_wybq");
            wybqUIItem entry = null;
            // entry is assigned inside the lambda, and RunUntil retries it until an active advisor
            // item titled "Star stones" is found.
            Assert.True(GameSession.RunUntil(() => (entry = UnityEngine.Object.FindObjectsOfType<wybqUIItem>().FirstOrDefault(i =>
                i.gameObject.activeInHierarchy && i.Title.text == "Star stones")) != null), "the advisor lists no star-stone entry");
            Assert.Equal("Star stone seats to fill: 1", entry.Desc.text);
            // The entry's go button opens the bag directly on slot 1.
            GameSession.Click(entry.btnGo);
            HeroXingYunBagView bag = GameSession.Shown<HeroXingYunBagView>();
            Assert.NotNull(bag);
            ulong[] stones = null;
            // Only cells holding ItemStarStoneData count, so empty cells drop out; the uids are
            // sorted so the check does not depend on cell order.
            Assert.True(GameSession.RunUntil(() => (stones = bag.GetComponentsInChildren<HeroXingYunBagCell>(false)
                .Select(c => c.GetContainedObject() as ItemStarStoneData).Where(d => d != null).Select(d => d.uid).OrderBy(u => u).ToArray()).Length == 2),
                "the bag does not list the two stones");
            Assert.Equal(new ulong[] { 901, 902 }, stones);
            return bag;
        }

        static UnityEngine.GameObject Cell(HeroXingYunBagView bag, ulong uid)
        {
            // First throws when no active cell holds that uid, which fails the test at once; ?.
            // skips cells with no stone data.
            return bag.GetComponentsInChildren<HeroXingYunBagCell>(false).First(c => (c.GetContainedObject() as ItemStarStoneData)?.uid == uid).gameObject;
        }

        /// <summary>Taps the bag's cell of that stone; the stone's panel shows it.</summary>
        static void ClickStone(HeroXingYunBagView bag, ulong uid, string name)
        {
            GameSession.Click(Cell(bag, uid));
            // The name must match too, because the panel may still be showing a stone chosen
            // earlier when it becomes active.
            Assert.True(GameSession.RunUntil(() => bag.BagStoneProperty.gameObject.activeInHierarchy && bag.BagStoneProperty.Name.text == name),
                "the stone's panel does not show it");
        }
    }
}
