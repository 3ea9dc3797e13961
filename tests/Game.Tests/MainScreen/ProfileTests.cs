/*
 * Drives the player-info page and the panels it opens for name, signature, head icon, music,
 * notices and push. Each test reaches the page through OpenInfo, clicking the main screen's player
 * frame. Results are checked three ways: by alert texts loaded from TextCsv, by request counts
 * from Sent taken before and after a click, and by UserManager's user data. Canned replies are set
 * before the click that sends their request. Changed diamonds (ticket), name, signature and icon
 * are put back in finally, and settings tests return the panel to its info tab.
 */
using System.Linq;
using Assets.Scripts.lib.audio;
using Assets.Scripts.lib.localData;
using game.common;
using game.modules.gamemain.settingsinfo;
using game.modules.gamemain.settingsinfo.userinfo;
using game.modules.settingsInfo;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// The player-info page's edits, opened from the main screen's player frame: the name (100 diamonds,
    /// common.csv turn_name_cost; 7 characters at most), the signature (20 characters at most) and the head icon.
    /// The session's player ("player") has no diamonds.
    /// </summary>
    [Collection("Game")]
    public class ProfileTests
    {
        /// <summary>
        /// Assumes the main screen is showing; tests call GameSession.Open first.
        /// </summary>
        static SettingsInfoView OpenInfo()
        {
            GameSession.Click("Panel_frame_information");
            SettingsInfoView view = GameSession.Shown<SettingsInfoView>();
            Assert.NotNull(view);
            return view;
        }

        /// <summary>
        /// The request log holds every request so far in the session. Callers compare against a
        /// count taken just before the click, not against an absolute number.
        /// </summary>
        static int Sent(Command request)
        {
            return GameSession.Server.Requests.Count(r => r == request);
        }

        [Fact]
        public void NameChangeSendsTheNewNameAndTheInfoPageShowsTheServersName()
        {
            GameSession.Open();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            // The ticket field holds the diamonds. Setting it to 100 meets the name cost exactly,
            // which the panel shows as "100".
            int ticket = user.ticket;
            user.ticket = 100;
            try
            {
                SettingsInfoView info = OpenInfo();
                // A return code of 0 with the nickname "Hero" is a success, and the page is
                // expected to show the server's name.
                GameSession.Reply("RET_SET_NICKNAME", "{ \"type\": \"MsgPb.RetSetNickname\", \"fields\": { \"retcode\": 0, \"nickname\": \"Hero\" } }");
                GameSession.Click("btn_xgnc");
                WidgetChangeName view = GameSession.Shown<WidgetChangeName>();
                Assert.NotNull(view);
                Assert.Equal("100", MainScreenMenuTests.Text(view, "Text_xgnc_diamond_num"));
                Player.Host.Type("Image_xgnc_name_bg", "Hero");
                int sent = Sent(Command.REQ_SET_NICKNAME);
                GameSession.Click("btn_xgnc_qd");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_success_nicheng")), "no alert that the name is changed");
                Assert.Equal(sent + 1, Sent(Command.REQ_SET_NICKNAME));
                Assert.True(GameSession.RunUntil(() => GameSession.Active<WidgetChangeName>() == null), "the name panel stayed open");
                Assert.Equal("Hero", MainScreenMenuTests.Text(info, "Text_user_name"));
            }
            finally
            {
                user.ticket = ticket;
                // The session's name is put back so other tests see "player" again.
                UserManager.Instance.PlayerNickNameChange("player");
            }
        }

        [Fact]
        public void ATakenNameKeepsThePanelOpenAndTooFewDiamondsSendNothing()
        {
            GameSession.Open();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int ticket = user.ticket;
            user.ticket = 100;
            try
            {
                OpenInfo();
                // A return code of 2 is a refusal. The panel stays open and the name is unchanged.
                GameSession.Reply("RET_SET_NICKNAME", "{ \"type\": \"MsgPb.RetSetNickname\", \"fields\": { \"retcode\": 2 } }");
                GameSession.Click("btn_xgnc");
                WidgetChangeName view = GameSession.Shown<WidgetChangeName>();
                // The name is cut to its first 7 characters as the edit ends.
                Player.Host.Type("Image_xgnc_name_bg", "Somebody else");
                // "Somebody else" has 13 characters, and its first 7 give "Somebod".
                Assert.Equal("Somebod", view.GetComponentsInChildren<UnityEngine.UI.InputField>().First().text);
                GameSession.Click("btn_xgnc_qd");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_makename_error04")), "a taken name is not refused");
                Assert.NotNull(GameSession.Active<WidgetChangeName>());
                // The name is still the session's "player" after the refusal.
                Assert.Equal("player", user.charname);

                // One diamond short of the cost: the panel closes with an alert and asks nothing.
                user.ticket = 99;
                int sent = Sent(Command.REQ_SET_NICKNAME);
                GameSession.Click("btn_xgnc_qd");
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_Common_Text_40")), "the lack of diamonds is not alerted");
                Assert.Null(GameSession.Active<WidgetChangeName>());
                // A wait of 30 frames gives any stray request time to be logged before the count
                // is compared.
                Player.Host.Wait(30);
                Assert.Equal(sent, Sent(Command.REQ_SET_NICKNAME));
            }
            finally
            {
                user.ticket = ticket;
            }
        }

        [Fact]
        public void SignatureChangeSendsTheSignatureAndTheInfoPageShowsIt()
        {
            GameSession.Open();
            // The old signature is kept and restored through UserManager.
            string sign = UserManager.Instance.UserInfo.sign;
            try
            {
                SettingsInfoView info = OpenInfo();
                GameSession.Click("btn_xgqm");
                Assert.NotNull(GameSession.Shown<WidgetChangeSignature>());
                Player.Host.Type("Image_xgqm_bg", "Hello there");
                int sent = Sent(Command.REQ_SET_SIGN);
                GameSession.Click("btn_xgqm_qd");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_success_qianming")), "no alert that the signature is changed");
                Assert.Equal(sent + 1, Sent(Command.REQ_SET_SIGN));
                // The page text is polled, since it updates after the click.
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Text(info, "Text_qm_nr") == "Hello there"),
                    "the signature is not shown");
            }
            finally
            {
                UserManager.Instance.PlayerSignatureChange(sign);
            }
        }

        [Fact]
        public void ALongSignatureIsRefusedHereAndARefusedOneIsNotKept()
        {
            GameSession.Open();
            string sign = UserManager.Instance.UserInfo.sign;
            OpenInfo();
            GameSession.Click("btn_xgqm");
            Assert.NotNull(GameSession.Shown<WidgetChangeSignature>());
            int sent = Sent(Command.REQ_SET_SIGN);
            // "Twenty-one characters" is 10 + 1 + 10 = 21 characters, one over the limit of 20. It
            // is refused before anything is sent.
            Player.Host.Type("Image_xgqm_bg", "Twenty-one characters");
            GameSession.Click("btn_xgqm_qd");
            Assert.True(GameSession.Alerted(TextCsv.Load("Tips_makeautograph_error01")), "a long signature is not refused");
            Assert.Equal(sent, Sent(Command.REQ_SET_SIGN));

            // "Hello" is within the limit, so the request is sent; a return code of 1 refuses it.
            // The panel stays open, and the stored signature equals the one saved at the start.
            GameSession.Reply("RET_SET_SIGN", "{ \"type\": \"MsgPb.RetSetSign\", \"fields\": { \"retcode\": 1 } }");
            Player.Host.Type("Image_xgqm_bg", "Hello");
            GameSession.Click("btn_xgqm_qd");
            Assert.True(GameSession.Alerted(TextCsv.Load("Tips_makename_error05")), "a refused signature is not alerted");
            Assert.Equal(sent + 1, Sent(Command.REQ_SET_SIGN));
            Assert.NotNull(GameSession.Active<WidgetChangeSignature>());
            Assert.Equal(sign, UserManager.Instance.UserInfo.sign);
        }
            /// <summary>
            /// Finds the icon cell with the given ID in a list. First throws if the list has no
            /// such icon.
            /// </summary>
            static WidgetHeadIcon Icon(WidgetHeadList list, int id)
        {
            return list.GetComponentsInChildren<WidgetHeadIcon>().First(icon => icon.IconData.ID == id);
        }

        /// <summary>
        /// The head-icon panel opens from the info page's btn_xgtx button.
        /// </summary>
        static WidgetChangeHeadIcon OpenHeadIcons()
        {
            OpenInfo();
            GameSession.Click("btn_xgtx");
            WidgetChangeHeadIcon view = GameSession.Shown<WidgetChangeHeadIcon>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void HeadIconChangeListsTheOwnedHeroesIconsAndSendsThePickedOne()
        {
            GameSession.Open();
            try
            {
                // user_head.csv: icons 1 and 2 come with heroes 1001 and 1002 (owned), icon 3 with hero 10091000.
                WidgetChangeHeadIcon view = OpenHeadIcons();
                // Panel_jctx holds the owned heroes' icons, and Panel_jstx holds the icons still
                // locked.
                WidgetHeadList owned = MainScreenMenuTests.Child(view, "Panel_jctx").GetComponent<WidgetHeadList>();
                WidgetHeadList locked = MainScreenMenuTests.Child(view, "Panel_jstx").GetComponent<WidgetHeadList>();
                // The IDs are sorted because only the set of owned icons is checked, not their
                // order.
                Assert.Equal(new[] { 1, 2 }, owned.GetComponentsInChildren<WidgetHeadIcon>().Select(i => i.IconData.ID).OrderBy(i => i));
                Assert.Equal(new[] { 3 }, locked.GetComponentsInChildren<WidgetHeadIcon>().Select(i => i.IconData.ID));
                int sent = Sent(Command.REQ_SET_ICON);
                GameSession.Click(Icon(owned, 2).gameObject);
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_success_head")), "no alert that the icon is changed");
                Assert.Equal(sent + 1, Sent(Command.REQ_SET_ICON));
                // The icon is updated locally. finally sets it back to 1, the session's icon.
                Assert.Equal(2, UserManager.Instance.UserInfo.icon);
                Assert.True(GameSession.RunUntil(() => GameSession.Active<WidgetChangeHeadIcon>() == null), "the icon panel stayed open");
            }
            finally
            {
                UserManager.Instance.PlayerIconChange(1);
            }
        }

        [Fact]
        public void ALockedRefusedOrCurrentIconChangesNothing()
        {
            GameSession.Open();
            WidgetChangeHeadIcon view = OpenHeadIcons();
            WidgetHeadList owned = MainScreenMenuTests.Child(view, "Panel_jctx").GetComponent<WidgetHeadList>();
            int sent = Sent(Command.REQ_SET_ICON);
            // A locked icon names the hero that brings it and asks nothing.
            GameSession.Click(Icon(MainScreenMenuTests.Child(view, "Panel_jstx").GetComponent<WidgetHeadList>(), 3).gameObject);
            // The alert names the hero the locked icon comes with, and no request is sent.
            Assert.True(GameSession.Alerted("Get Robin to use this head icon."), "the locked icon's hero is not named");
            Assert.Equal(sent, Sent(Command.REQ_SET_ICON));

            GameSession.Reply("RET_SET_ICON", "{ \"type\": \"MsgPb.RetSetIcon\", \"fields\": { \"retcode\": 1 } }");
            GameSession.Click(Icon(owned, 2).gameObject);
            // A return code of 1 refuses the icon. The count is polled until the request is
            // logged, then 30 frames let the reply be handled.
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_SET_ICON) == sent + 1), "the icon was not asked for");
            Player.Host.Wait(30);
            // The refusal leaves the icon at 1 and keeps the panel open.
            Assert.Equal(1, UserManager.Instance.UserInfo.icon);
            Assert.NotNull(GameSession.Active<WidgetChangeHeadIcon>());

            // The current icon closes the panel without a request.
            GameSession.Click(Icon(owned, 1).gameObject);
            Assert.True(GameSession.RunUntil(() => GameSession.Active<WidgetChangeHeadIcon>() == null), "the icon panel stayed open");
            // Clicking the current icon 1 closes the panel, and the count stays at the one refused
            // request.
            Assert.Equal(sent + 1, Sent(Command.REQ_SET_ICON));
        }

        /// <summary>
        /// Opens the session, the info page and then its settings tab, in that order.
        /// </summary>
        static void OpenSettings()
        {
            GameSession.Open();
            OpenInfo();
            GameSession.Click("tab_settings");
        }

        /// <summary>The panel keeps its tab: the info tab is turned up again for the next test.</summary>
        static void BackToInfoTab()
        {
            // Player.Host.Click is used here; 5 frames let the tab switch before the next test.
            Player.Host.Click("tab_info");
            Player.Host.Wait(5);
        }

        [Fact]
        public void SettingsPageSwitchesTheMusicAndKeepsTheChoice()
        {
            OpenSettings();
            try
            {
                // The music plays until it is switched off (no choice saved yet).
                Assert.True(AudioPlay.Instance.isMusicPlay);
                GameSession.Click("Click_music");
                Assert.False(AudioPlay.Instance.isMusicPlay);
                // Switching off stores 0 under AudioPlay_isMusicPlay and shows the normal button
                // instead of the selected one.
                Assert.Equal(0, LocalSettingData.GetInt("AudioPlay_isMusicPlay"));
                Assert.True(Player.Host.FindActive("Button_music_normal") != null && Player.Host.FindActive("Button_music_select") == null);
                GameSession.Click("Click_music");
                Assert.True(AudioPlay.Instance.isMusicPlay);
                // Switching back on stores 1, so the choice survives as a saved setting.
                Assert.Equal(1, LocalSettingData.GetInt("AudioPlay_isMusicPlay"));
            }
            finally
            {
                BackToInfoTab();
            }
        }

        [Fact]
        public void NoticeSwitchIsSentToTheServerAndPushSwitchIsSavedOnTheDevice()
        {
            OpenSettings();
            try
            {
                GameSettingManager settings = GameSettingManager.Instance;
                // The login's broadcast_enabled has both notices on.
                GameSession.Click("announce_btn");
                Assert.NotNull(GameSession.Shown<SystemSettingInformPanel>());
                int sent = Sent(Command.REQ_ENABLE_BROADCAST);
                // Each notice click sends one broadcast request, and the setting is polled since
                // it follows the request.
                GameSession.Click("inform_hero");
                Assert.True(GameSession.RunUntil(() => !settings.InformHero), "the hero notice stayed on");
                Assert.Equal(sent + 1, Sent(Command.REQ_ENABLE_BROADCAST));
                GameSession.Click("inform_hero");
                // A second click turns the hero notice back on, leaving the login's setting as it
                // was.
                Assert.True(GameSession.RunUntil(() => settings.InformHero), "the hero notice stayed off");
                GameSession.Click("btn_inform_close");

                GameSession.Click("push_btn");
                Assert.NotNull(GameSession.Shown<SystemSettingPushPanel>());
                // The push setting's starting value is read first, as it depends on what the
                // device has stored.
                bool push = settings.PushEnargy;
                GameSession.Click("push_enargy");
                Assert.Equal(!push, settings.PushEnargy);
                // The device key stores 1 for on and 0 for off: starting off, one click stores 1.
                Assert.Equal(push ? 0 : 1, LocalAccountData.GetInt("LOCAL_PHY_IS_FULL_PUSH_SETTINGS"));
                GameSession.Click("push_enargy");
                Assert.Equal(push, settings.PushEnargy);
                // Only the two notice clicks sent requests. The push switch is kept on the device
                // alone.
                Assert.Equal(sent + 2, Sent(Command.REQ_ENABLE_BROADCAST));
            }
            finally
            {
                BackToInfoTab();
            }
        }
    }
}
