using Assets.Scripts.lib.publicTools;
using jalvonia.game.modules.DrawCard;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Draw cards: the main screen's draw button (WrapView(JDrawCard) -> DrawCardDataManager.OpenView) asks
    /// for the draw info (REQ_CK_INFO) and opens the draw panel (UIDrawCardView) with what the reply carries. Its soul
    /// card opens the limited draw (UIRandomCardView) only while that activity runs: shut, it alerts and opens nothing.
    /// </summary>
    [Collection("Game")]
    public class DrawCardTests
    {
        [Fact]
        public void DrawButtonOpensTheDrawPanelWithTheServersDrawInfo()
        {
            OpenDraw();
            Assert.Equal(3, DrawCardDataManager.Instance.retChKaInfo.gold_free_num);
            Assert.Equal(1, DrawCardDataManager.Instance.retChKaInfo.ticket_free_num);
        }

        [Fact]
        public void TheSoulCardWhileItsActivityIsShutAlertsAndOpensNothing()
        {
            try
            {
                UIDrawCardView view = OpenDraw();
                GameSession.Click(PublicTools.FindChild(view.gameObject, "btn_soul"));
                Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_33")), "no alert of the shut limited draw");
                Assert.Null(GameSession.Active<UIRandomCardView>());
            }
            finally { GameSession.ToMainScreen(); }
        }

        static UIDrawCardView OpenDraw()
        {
            GameSession.Open();
            GameSession.Reply("RET_CK_INFO", "{ \"type\": \"MsgPb.RetChKaInfo\", \"fields\": { \"gold_free_num\": 3, \"ticket_free_num\": 1, \"gold_left\": 10 } }");
            GameSession.Click("sub_btn_lx_110401");
            UIDrawCardView view = GameSession.Shown<UIDrawCardView>();
            Assert.NotNull(view);
            return view;
        }
    }
}
