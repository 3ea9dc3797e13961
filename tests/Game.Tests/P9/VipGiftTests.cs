using System.Linq;
using game.modules.operateactivity.oaviptimelimitgift;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.P9
{
    /// <summary>
    /// VIP time-limited gift packs (part P9): the main screen's btn_xslb opens OAVipTimeLimitGiftView, which asks for the
    /// activity: a unit a pack (right: the VIP level, award_desc_progress: the price, left: the discount in tenths once
    /// revealed, items: the pack). The menu lists the packs; the detail shows the selected one, the first at opening.
    /// </summary>
    [Collection("Game")]
    public class VipGiftTests
    {
        static string Text(Component view, string name)
        {
            return view.GetComponentsInChildren<Text>(true).First(t => t.name == name).text;
        }

        [Fact]
        public void VipGiftButtonListsThePacksAndShowsTheFirst()
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, " +
                "\"activity_desc\": \"VIP gifts for a week\", \"count_down\": 3600, \"units\": [ " +
                "{ \"index\": 1, \"left\": 8, \"right\": 3, \"award_state\": 1, \"award_desc_progress\": \"1000\", \"items\": [ { \"item_id\": 4050001, \"item_num\": 2 } ] }, " +
                "{ \"index\": 2, \"right\": 5, \"award_desc_progress\": \"3000\", \"items\": [ { \"item_id\": 4020202, \"item_num\": 9 } ] } ] } }");
            GameSession.ClickUpRight("btn_xslb");
            OAVipTimeLimitGiftView view = GameSession.Shown<OAVipTimeLimitGiftView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("VIP gifts for a week")), "the activity was not shown");
            Assert.Equal(2, view.GetComponentsInChildren<OAVipTimeLimitGiftMenuBtn>().Length);
            // The first pack: VIP 3, 1000 at 8 tenths, two rebirth crystals.
            Assert.Equal("3", Text(view, "Text_vip"));
            Assert.Equal("800", Text(view, "Text_price_num2"));
            Assert.Equal(TextCsv.Load("item_name_4050001"), Text(view, "Text_box_name"));

            // A pack whose discount is not revealed yet hides its price.
            GameSession.Click(view.GetComponentsInChildren<OAVipTimeLimitGiftMenuBtn>()[1].gameObject);
            Assert.True(GameSession.RunUntil(() => Text(view, "Text_vip") == "5"), "the second pack was not shown");
            Assert.Equal("???", Text(view, "Text_price_num2"));
        }
    }
}
