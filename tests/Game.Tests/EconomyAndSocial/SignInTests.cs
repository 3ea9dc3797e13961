using System.Linq;
using Game.Tests.MainScreen;
using game.common;
using game.common.manager;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Monthly sign-in: the main screen's sign-in button (second group of the lower right buttons;
    /// WrapView(JSignIn) -> UISignView) asks for the month's sign-in info (REQ_SIGN_INFO) and shows the days signed,
    /// a cell for each day's reward and the chests for days signed; a refused request (ret_code) shows the common
    /// error alert, and the info is asked for again at the next open.
    /// </summary>
    [Collection("Game")]
    public class SignInTests
    {
        [Fact]
        public void SignInButtonOpensTheMonthWithTheDaysSignedAndEachDaysReward()
        {
            GameSession.Open();
            try
            {
                UISignView view = OpenSignIn();
                Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<UISignCell>(false).Length == 2),
                    "the month shows no cell for each day's reward");
                string[] texts = GameSession.Texts(view);
                Assert.Contains("5", texts);
                Assert.Contains("10 days", texts);
            }
            finally { GameSession.ToMainScreen(); MainScreenMenuTests.ClickMenuPage("sub_btn_js_110200"); }
        }

        [Fact]
        public void RefusedSignInInfoShowsTheErrorAlertAndIsAskedAgainNextTime()
        {
            // The server's sign-in notice marks the month's info stale: the panel asks for it as it opens.
            GameSession.Open().Push(Command.NTF_SIGN, "{ \"type\": \"MsgPb.NtfSign\", \"fields\": { \"red_point\": 1, \"auto_wnd\": 0 } }");
            Assert.True(GameSession.RunUntil(() => SignInDataManager.Instance.IsNeedUpdateInfo), "the sign-in notice was not taken");
            GameSession.Reply("RET_SIGN_INFO", "{ \"type\": \"MsgPb.RetSignInfo\", \"fields\": { \"ret_code\": 3 } }");
            try
            {
                OpenSignIn();
                string alert = TextCsv.Load("UI_common_abnormal_1");
                Assert.True(GameSession.RunUntil(() => UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().Any(t => t.text == alert)),
                    "no error alert was shown");
                Assert.True(SignInDataManager.Instance.IsNeedUpdateInfo, "a refused info is not asked for again");
            }
            finally { GameSession.ToMainScreen(); MainScreenMenuTests.ClickMenuPage("sub_btn_js_110200"); }
        }

        static UISignView OpenSignIn()
        {
            MainScreenMenuTests.ClickMenuPage("sub_btn_qd_210200");
            GameSession.Click("sub_btn_qd_210200");
            UISignView view = GameSession.Shown<UISignView>();
            Assert.NotNull(view);
            return view;
        }
    }
}
