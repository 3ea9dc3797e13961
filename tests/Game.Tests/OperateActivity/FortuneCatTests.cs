using System.Linq;
using game.common;
using game.modules.battle;
using game.modules.operateActivity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Fortune cat: the main screen's btn_tzzz opens OAFortuneCatView, which asks for the activity; its
    /// extra_param[0] is the draw (a dynamic_fortune_cat row: cost, most to win, VIP level needed).
    /// </summary>
    [Collection("Game")]
    public class FortuneCatTests
    {
        static void OpenWithDraw(int draw)
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, " +
                "\"time_beg\": ${now_sec}, \"time_end\": 2000000000, \"extra_param\": [ " + draw + " ], \"units\": [ { \"index\": 1 } ] } }");
            GameSession.ClickUpRight("btn_tzzz_220107");
        }

        static string Text(Component view, string name)
        {
            return view.GetComponentsInChildren<Text>(true).First(t => t.name == name).text;
        }

        [Fact]
        public void FortuneCatButtonOpensTheDrawOfTheReply()
        {
            OpenWithDraw(2);
            OAFortuneCatView view = GameSession.Shown<OAFortuneCatView>();
            Assert.NotNull(view);
            // dynamic_fortune_cat row 2: up to 1888 diamonds for 200, from VIP 3.
            Assert.True(GameSession.RunUntil(() => Text(view, "Text_maxGet") == "1888"), "the draw was not shown");
            Assert.Equal("200", Text(view, "Text_investCount"));
            Assert.Equal("3", Text(view, "Text_vipnum"));
            Assert.True(view.transform.Find("Panel_vip").gameObject.activeSelf, "the VIP row is hidden");
        }

        // A paid draw spins the counter and plays the diamond effect; at its end (effect_stop) the next draw can be made.
        [Fact]
        public void ADrawEndsWithItsEffectAndASecondDrawIsSent()
        {
            OpenWithDraw(1);   // row 1: 100 diamonds, no VIP level
            OAFortuneCatView view = GameSession.Shown<OAFortuneCatView>();
            Assert.True(GameSession.RunUntil(() => Text(view, "Text_maxGet") == "300"), "the draw was not shown");
            MsgPb.MainUserData user = jalvonia.game.common.manager.UserManager.Instance.UserInfo;
            int ticket = user.ticket;
            user.ticket = 1000;
            try
            {
                GameSession.Reply("RET_DYNAMIC_ACTIVITY_GET_AWARD", "{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { \"ret_code\": 0, " +
                    "\"index\": 1, \"award\": { \"item_awards\": [ { \"item_id\": 4050001, \"num\": 150 } ] } } }");
                int claims = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
                GameSession.Click("Button_invest");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD) == claims + 1), "no draw was sent");
                Assert.True(GameSession.RunUntil(() => view.transform.Find("eff_diamond").gameObject.activeSelf), "the diamond effect was not played");
                Assert.True(GameSession.RunUntil(() => !view.transform.Find("eff_diamond").gameObject.activeSelf), "the diamond effect did not end");
                GameSession.Click("Button_invest");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD) == claims + 2), "no second draw was sent");
            }
            finally
            {
                user.ticket = ticket;
            }
        }

        // Rules of the draw: one the player can't pay is not sent (a recharge is offered); a draw with no row has ended.
        [Fact]
        public void ADrawIsNotSentUnpaidAndAnUnknownDrawHasEnded()
        {
            OpenWithDraw(1);   // row 1: 100 diamonds, no VIP level; the player has none
            OAFortuneCatView view = GameSession.Shown<OAFortuneCatView>();
            Assert.True(GameSession.RunUntil(() => Text(view, "Text_maxGet") == "300"), "the draw was not shown");
            int claims = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            GameSession.Click("Button_invest");
            UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
            Assert.NotNull(dialog);
            Assert.Contains(TextCsv.Load("text_recharge"), GameSession.Texts(dialog));
            Assert.Equal(claims, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));

            OpenWithDraw(9);
            view = GameSession.Shown<OAFortuneCatView>();
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<Transform>().Any(t => t.name == "invest_end")),
                "the ended draw was not shown");
            Assert.Equal("0", Text(view, "Text_maxGet"));
            Assert.DoesNotContain(view.GetComponentsInChildren<Transform>(), t => t.name == "Text_investCount");
        }
    }
}
