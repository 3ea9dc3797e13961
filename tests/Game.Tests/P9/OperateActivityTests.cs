using System.Linq;
using game.common.manager;
using game.common;
using game.modules.operateactivity.oalogintime;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using MsgPb;
using Assets.Scripts.lib.superList;
using UnityEngine;
using Xunit;

namespace Game.Tests.P9
{
    /// <summary>
    /// Operating activities (part P9): the main screen asks for the open activities (ReqEnableOAList, as GameMainView does) and
    /// OperateActivityManager keeps them with their red points; a claim is sent only for an activity the server lists.
    /// </summary>
    [Collection("Engine")]
    public class OperateActivityTests
    {
        const string ActivityList = "{ \"type\": \"MsgPb.RetDynamicActivityList\", \"fields\": { \"ret_code\": 0, " +
            "\"units\": [ { \"id\": 3, \"red_point\": true }, { \"id\": 1, \"red_point\": false } ], " +
            "\"special_units\": [ { \"id\": 3, \"param1\": 5 } ] } }";

        const string OnlineAward = "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, " +
            "\"activity_desc\": \"Stay online for gifts\", \"count_down\": 3600, \"units\": [ " +
            "{ \"index\": 1, \"right\": 600, \"award_state\": 2, \"award_desc\": \"10 minutes\" }, " +
            "{ \"index\": 2, \"right\": 1200, \"award_state\": 1, \"award_desc\": \"20 minutes\" } ] } }";

        [Fact]
        public void MainScreenListsTheOpenActivitiesWithTheirRedPoints()
        {
            P9Game.Run(new[] { "RET_DYNAMIC_ACTIVITY_LIST", ActivityList }, server =>
            {
                OperateActivityManager oa = OperateActivityManager.Instance;
                oa.Reset();
                oa.ReqEnableOAList();
                Assert.True(P9Game.RunUntil(() => oa.GetOAData(DynamicActivityId.DynamicActivity_online_award) != null),
                    "the activity list reply was not kept");
                Assert.Contains(Command.REQ_DYNAMIC_ACTIVITY_LIST, server.Requests);
                Assert.NotNull(oa.GetOAData(DynamicActivityId.DynamicActivity_fund));
                Assert.Null(oa.GetOAData(DynamicActivityId.DynamicActivity_consume_money));
                Assert.Equal(5, oa.GetOAData(DynamicActivityId.DynamicActivity_online_award).specialUnit.param1);
                Assert.True(oa.OAIsOpening(DynamicActivityId.DynamicActivity_online_award));
                Assert.True(oa.InquireServerOARedInitState(DynamicActivityId.DynamicActivity_online_award));
                Assert.False(oa.InquireServerOARedInitState(DynamicActivityId.DynamicActivity_fund));
            });
        }

        [Fact]
        public void AClaimIsSentOnlyForAnActivityTheServerLists()
        {
            P9Game.Run(new[] { "RET_DYNAMIC_ACTIVITY_LIST", ActivityList }, server =>
            {
                OperateActivityManager.Instance.Reset();
                OperateActivityManager.Instance.ReqEnableOAList();
                Assert.True(P9Game.RunUntil(() => OperateActivityManager.Instance.GetOAData(DynamicActivityId.DynamicActivity_online_award) != null));

                RetDynamicActivityGetAward got = null;
                OperateActivityManager.Instance.ReqGetOAItemAward(DynamicActivityId.DynamicActivity_consume_money, 1, r => got = r);
                OperateActivityManager.Instance.ReqGetOAItemAward(UIOALoginTimeManager.Instance.OAId, 2, r => got = r);
                Assert.True(P9Game.RunUntil(() => got != null), "the claim got no reply");
                Assert.Single(server.Requests, r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            });
        }

        [Fact]
        public void OnlineAwardPageShowsTheActivityDetails()
        {
            P9Game.Run(new[] { "RET_DYNAMIC_ACTIVITY", OnlineAward }, server =>
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAOnlineAward);
                UIOALoginTimeView view = null;
                Assert.True(P9Game.RunUntil(() => (view = P9Game.Active<UIOALoginTimeView>()) != null
                    && P9Game.Text(view.gameObject, "Text_introduction") == "Stay online for gifts"), "the page did not show the activity");
                Assert.Contains(Command.REQ_DYNAMIC_ACTIVITY, server.Requests);
                SuperList list = view.GetComponentsInChildren<SuperList>(true).First(l => l.gameObject.name == "Image_list_fanwei");
                Assert.Equal(2, list.GetComponentsInChildren<SuperListCell>(false).Length);
            }, "Assets/Prefabs/GUI/UIOAOnlineGiftViewNew.prefab", "Assets/Prefabs/GUI/UIOAOnlineGiftItemCellNew.prefab",
                "Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", "Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab");
        }
    }
}
