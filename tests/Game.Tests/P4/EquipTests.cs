using System.Linq;
using game.common;
using game.modules.equip;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.P4
{
    /// <summary>
    /// Equipment (part P4): a slot of the hero detail opens UIEquipView (EquipManager.OpenView) on that piece: the
    /// weapon at level 1 of 10 (quality_up_level), the upgrade's gold cost (gold_cultivate row 1001: 100) and its attack
    /// now and at the next level (equipment_lv row 1: 10 a level + 5). The player has no gold: the upgrade asks for none.
    /// The awaken tab sends the awakening (REQ_UPEQUIP_STAR); the server's success opens the result dialog, its refusal
    /// for lack of materials alerts.
    /// </summary>
    [Collection("Game")]
    public class EquipTests
    {
        static UIEquipView OpenWeapon()
        {
            HeroDetailTests.OpenHeroDetail();
            GameSession.Click("UIEquipItem_0");
            UIEquipView view = GameSession.Shown<UIEquipView>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void SlotOpensTheEquipmentWithItsLevelUpgradeCostAndAttack()
        {
            UIEquipView view = OpenWeapon();
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("25")), "the next level's attack is not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Contains(texts, t => t.EndsWith(">1</color>/10"));
            Assert.Contains(texts, t => t.Contains(">100<"));
            Assert.Contains("15", texts);
        }

        [Fact]
        public void UpgradeWithoutGoldSendsNothingAndARefusedUpgradeKeepsTheLevel()
        {
            UIEquipView view = OpenWeapon();
            GameSession.Click("btn_equip_up_sj");
            Player.Host.Wait(30);
            Assert.DoesNotContain(Command.REQ_UPEQUIP_LV, GameSession.Server.Requests);

            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int gold = user.gold;
            user.gold = 1000;
            try
            {
                GameSession.ToMainScreen();
                view = OpenWeapon();
                GameSession.Reply("RET_UPEQUIP_LV", "{ \"type\": \"MsgPb.RetUpLv\", \"fields\": { \"ret\": 3 } }");
                GameSession.Click("btn_equip_up_sj");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQ_UPEQUIP_LV)), "no upgrade was sent");
                Player.Host.Wait(30);
                Assert.Equal(1, EquipManager.Instance.HeroEquips[1001][0].Level);
                Assert.Contains(GameSession.Texts(view), t => t.EndsWith(">1</color>/10"));
            }
            finally
            {
                user.gold = gold;
            }
        }

        [Fact]
        public void AwakenTabSendsTheAwakeningAndShowsItsResult()
        {
            OpenWeapon();
            try
            {
                GameSession.Click("Panel_equip_zbjx");
                Assert.NotNull(GameSession.Shown<WidgetEquipAwaken>());
                GameSession.Click("btn_equip_exclusive_jx");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQ_UPEQUIP_STAR)), "no awakening was sent");
                Assert.NotNull(GameSession.Shown<AwakenDialog>());
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }

        [Fact]
        public void ARefusedAwakeningAlertsTheLackOfMaterials()
        {
            OpenWeapon();
            try
            {
                GameSession.Reply("RET_UPEQUIP_STAR", "{ \"type\": \"MsgPb.RetUpQua\", \"fields\": { \"retcode\": 2 } }");
                GameSession.Click("Panel_equip_zbjx");
                GameSession.Click("btn_equip_exclusive_jx");
                Assert.True(GameSession.RunUntil(() =>
                {
                    PupOnlyText pup = GameSession.Active<PupOnlyText>();
                    return pup != null && GameSession.Texts(pup).Contains("Not enough materials to awaken");
                }), "no alert of the lack of materials");
                Assert.Null(GameSession.Active<AwakenDialog>());
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }
    }
}
