using System.Linq;
using game.common;
using game.modules.battle;
using game.modules.equip;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Equipment: a slot of the hero detail opens UIEquipView (EquipManager.OpenView) on that piece: the
    /// weapon at level 1 of 10 (quality_up_level), the upgrade's gold cost (gold_cultivate row 1001: 100) and its attack
    /// now and at the next level (equipment_lv row 1: 10 a level + 5). The player has no gold: the upgrade asks for none.
    /// The awaken tab sends the awakening (REQ_UPEQUIP_STAR); the server's success opens the result dialog, its refusal
    /// for lack of materials alerts. Its star-down (REQ_EQUIP_DS), for a weapon the server has given a star, asks first;
    /// the server's success shows the materials it gives back, its refusal alerts.
    /// The hero detail's one-key upgrade (btn_equip_dz, shown from player level 10: common one_key_displaygrade_level)
    /// takes the first three pieces to the hero's quality cap (level 7: quality 2, the player has no scroll for it, so
    /// levels 1 to 4 of quality 1): 3 x 4 x 100 gold the player lacks, 120 diamonds (common gold_price 10;1). It is allowed
    /// from player level 20 or VIP 3 (one_key_upgrade_level, equip_op_vip_lvl); the tests set the level and give it back.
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

        // The first open from another slot shows that piece, not the weapon.
        [Fact]
        public void SlotOtherThanTheWeaponOpensThatPiece()
        {
            HeroDetailTests.OpenHeroDetail();
            GameSession.Click("UIEquipItem_1");
            UIEquipView view = GameSession.Shown<UIEquipView>();
            Assert.NotNull(view);
            Player.Host.Wait(5);
            Assert.Contains(GameSession.Texts(view), t => t.Contains(">" + TextCsv.Load("equip_name_2") + "<"));
            Assert.DoesNotContain(GameSession.Texts(view), t => t.Contains(">" + TextCsv.Load("equip_name_1") + "<"));
        }

        [Fact]
        public void UpgradeWithoutGoldSendsNothingAndARefusedUpgradeKeepsTheLevel()
        {
            UIEquipView view = OpenWeapon();
            int sent = GameSession.Server.Requests.Length;
            GameSession.Click("btn_equip_up_sj");
            Player.Host.Wait(30);
            Assert.DoesNotContain(Command.REQ_UPEQUIP_LV, GameSession.Server.Requests.Skip(sent));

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
                // The page of the awaken tab alone, with the node of a weapon below the top star.
                Assert.Null(GameSession.Active<WidgetEquipUpgrade>());
                Assert.Null(Player.Host.FindActive("comp_max"));
                GameSession.Click("btn_equip_exclusive_jx");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQ_UPEQUIP_STAR)), "no awakening was sent");
                Assert.NotNull(GameSession.Shown<AwakenDialog>());
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }

        // An awakening to the second star (the server's update, then its success) shows that star's awakening art
        // (equipment_star row 1103) on the piece's big picture.
        [Fact]
        public void AnAwakeningToTheSecondStarShowsItsArt()
        {
            OpenWeapon();
            try
            {
                GameSession.Click("Panel_equip_zbjx");
                Star(2);
                GameSession.Click("btn_equip_exclusive_jx");
                // The big picture with its art shows on the upgrade tab (UIEquipView hides it on the awaken tab).
                GameSession.Click(GameSession.Shown<AwakenDialog>().gameObject);
                GameSession.Click("Panel_equip_zbqh");
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("eff_equip_awaken_2(Clone)") != null), "no awakening art");
            }
            finally
            {
                Star(0);
                GameSession.ToMainScreen();
            }
        }

        // A weapon at the top star (5, equipment_star row 1106) shows the awaken tab's top-star node.
        [Fact]
        public void TopStarWeaponShowsTheTopStarNode()
        {
            GameSession.Open();
            try
            {
                Star(WidgetEquipAwaken.MaxStar);
                OpenWeapon();
                GameSession.Click("Panel_equip_zbjx");
                Assert.NotNull(Player.Host.FindActive("comp_max"));
                Assert.Null(Player.Host.FindActive("comp_not_max"));
            }
            finally
            {
                GameSession.ToMainScreen();
                Star(0);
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
                Assert.True(GameSession.Alerted("Not enough materials to awaken"), "no alert of the lack of materials");
                Assert.Null(GameSession.Active<AwakenDialog>());
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }

        // The server's update of the armour's level (RET_UPDATEQUIP_PROP): level 10 is quality 1's cap.
        static void ArmourLevel(int level)
        {
            GameSession.Server.Push(Command.RET_UPDATEQUIP_PROP, "{ \"type\": \"MsgPb.heroequip\", \"fields\": { \"heroID\": 1001, \"itemid\": 3010012, "
                + "\"uid\": 10012, \"level\": " + level + ", \"quality\": 1, \"star\": 0 } }");
            Assert.True(GameSession.RunUntil(() => EquipManager.Instance.HeroEquips[1001][1].Level == level), "the armour's level did not change");
        }

        // The upgrade page shows the node of the piece shown: the weapon below its cap only the level-up, the armour at
        // its cap only the quality-up (100 gold and one 4010001). Without the gold it asks to buy gold and sends nothing;
        // with them it is sent for the armour, whose result names it.
        [Fact]
        public void QualityUpShowsForThePieceAtItsCapAndIsSentForIt()
        {
            GameSession.Open();
            ArmourLevel(10);
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int gold = user.gold;
            try
            {
                UIEquipView view = OpenWeapon();
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("node_upgrade_not_max") != null), "no level-up for the weapon");
                Assert.Null(Player.Host.FindActive("node_upgrade_max"));
                GameSession.Click(view.transform.Find("equip_item_2").GetChild(0).gameObject);
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("node_upgrade_max") != null), "no quality-up for the armour");
                Assert.Null(Player.Host.FindActive("node_upgrade_not_max"));

                user.gold = 99;
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click("btn_equip_quality_sp");
                UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("UI_buygold_confirm"), GameSession.Texts(dialog));
                GameSession.Click("btn_cancel");
                Assert.DoesNotContain(Command.REQ_UPEQUIP_QUA, GameSession.Server.Requests.Skip(sent));

                user.gold = 100;
                GameSession.Server.Push(Command.RET_ADDITEM, "{ \"type\": \"MsgPb.Additem\", \"fields\": { \"packtype\": 1, \"item\": { \"uid\": 4010001, \"itemid\": 4010001, \"num\": 1 } } }");
                Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4010001).num == 1), "no material");
                GameSession.Click("btn_equip_quality_sp");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQ_UPEQUIP_QUA)), "no quality-up was sent");
                UpgradeDialog result = GameSession.Shown<UpgradeDialog>();
                Assert.NotNull(result);
                Assert.Contains(GameSession.Texts(result), t => t.Contains(TextCsv.Load("equip_name_2")));
            }
            finally
            {
                user.gold = gold;
                GameSession.ToMainScreen();
                GameSession.Server.Push(Command.RET_DELITEM, "{ \"type\": \"MsgPb.Delitem\", \"fields\": { \"packtype\": 1, \"uid\": 4010001 } }");
                ArmourLevel(1);
            }
        }

        static UIEquipOneKeyLevelupView OpenOneKeyUpgrade()
        {
            HeroDetailTests.OpenHeroDetail();
            GameSession.Click("btn_equip_dz");
            UIEquipOneKeyLevelupView popup = GameSession.Shown<UIEquipOneKeyLevelupView>();
            Assert.NotNull(popup);
            return popup;
        }

        [Fact]
        public void OneKeyUpgradePricesTheMissingGoldAndBuysTheLevels()
        {
            GameSession.Start();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int level = user.level, diamonds = user.ticket;
            user.level = 20;
            user.ticket = 120;
            try
            {
                UIEquipOneKeyLevelupView popup = OpenOneKeyUpgrade();
                Assert.Contains("120", GameSession.Texts(popup));
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click("btn_gmbqh");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQUPONEKEY)), "no one-key upgrade was sent");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<UIEquipOneKeyLevelupView>() == null), "the upgrade did not close the pop-up");
            }
            finally
            {
                user.level = level;
                user.ticket = diamonds;
                GameSession.ToMainScreen();
            }
        }

        [Fact]
        public void OneKeyUpgradeBelowItsLevelAlertsWithoutDiamondsAsksToRechargeAndARefusalKeepsThePopup()
        {
            GameSession.Start();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int level = user.level, diamonds = user.ticket;
            user.level = 10;
            try
            {
                HeroDetailTests.OpenHeroDetail();
                GameSession.Click("btn_equip_dz");
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_Common_Text_249", 20, 3)), "no alert of the level or VIP needed");
                Assert.Null(GameSession.Active<UIEquipOneKeyLevelupView>());
                GameSession.ToMainScreen();

                // Without the diamonds the pop-up asks to recharge and sends nothing.
                user.level = 20;
                user.ticket = 0;
                OpenOneKeyUpgrade();
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click("btn_gmbqh");
                UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("text_recharge"), GameSession.Texts(dialog));
                Assert.DoesNotContain(Command.REQUPONEKEY, GameSession.Server.Requests.Skip(sent));
                GameSession.ToMainScreen();

                user.ticket = 120;
                UIEquipOneKeyLevelupView popup = OpenOneKeyUpgrade();
                GameSession.Reply("RESPUPONEKEY", "{ \"type\": \"MsgPb.RespUpOneKey\", \"fields\": { \"resp_code\": 2 } }");
                GameSession.Click("btn_gmbqh");
                Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_35") + 2), "no alert of the refusal");
                Assert.True(popup.gameObject.activeInHierarchy, "a refused upgrade closed the pop-up");
            }
            finally
            {
                user.level = level;
                user.ticket = diamonds;
                GameSession.ToMainScreen();
            }
        }

        // The server's update of the weapon's star (RET_UPDATEQUIP_PROP), as after an awakening or a star-down.
        static void Star(int star)
        {
            GameSession.Server.Push(Command.RET_UPDATEQUIP_PROP, "{ \"type\": \"MsgPb.heroequip\", \"fields\": { \"heroID\": 1001, \"itemid\": 3010011, "
                + "\"uid\": 10011, \"level\": 1, \"quality\": 1, \"star\": " + star + " } }");
            Assert.True(GameSession.RunUntil(() => EquipManager.Instance.HeroEquips[1001][0].Star == star), "the weapon's star did not change");
        }

        static void StarDown(string reply)
        {
            OpenWeapon();
            GameSession.Reply("RET_EQUIP_DS", "{ \"type\": \"MsgPb.RetEquipDnStar\", \"fields\": " + reply + " }");
            GameSession.Click("Panel_equip_zbjx");
            GameSession.Click("Button_star_down");
            Assert.NotNull(GameSession.Shown<UICommonDialog>());
            GameSession.Click("btn_confirm");
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQ_EQUIP_DS)), "no star-down was sent");
        }

        [Fact]
        public void ConfirmedStarDownShowsTheMaterialsGivenBack()
        {
            GameSession.Open();
            Star(1);
            try
            {
                StarDown("{ \"items\": [ { \"item_id\": 4010001, \"num\": 2 } ] }");
                UIAcquireGoodsView got = GameSession.Shown<UIAcquireGoodsView>();
                Assert.NotNull(got);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(got).Contains(TextCsv.Load("item_name_4010001"))), "the materials are not shown");
            }
            finally
            {
                GameSession.ToMainScreen();
                Star(0);
            }
        }

        [Fact]
        public void StarDownAtZeroStarsAsksNothingAndARefusalAlerts()
        {
            try
            {
                OpenWeapon();
                GameSession.Click("Panel_equip_zbjx");
                GameSession.Click("Button_star_down");
                Player.Host.Wait(30);
                Assert.Null(GameSession.Active<UICommonDialog>());
                GameSession.ToMainScreen();

                Star(1);
                StarDown("{ \"retcode\": 1 }");
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_Common_Text_21")), "no alert of the refusal");
                Assert.Null(GameSession.Active<UIAcquireGoodsView>());
            }
            finally
            {
                GameSession.ToMainScreen();
                Star(0);
            }
        }
    }
}
