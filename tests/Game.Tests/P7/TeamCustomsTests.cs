using System.Reflection;
using game.common;
using game.modules.TeamCustoms;
using Game.Tests.P9;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using MsgPb;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// Team dungeon 'Road to Fame' (part P7): TeamCustomsManager.StartTeamCustoms asks for the player's team
    /// (REQ_TEAM_INFO); the reply replaces the team, a player with three stages finished has passed and may not
    /// battle again, and a player in a team gets the team view.
    /// </summary>
    [Collection("Engine")]
    public class TeamCustomsTests
    {
        const string Team = "{ \"type\": \"MsgPb.retTeamClone\", \"fields\": { \"teamid\": 9, \"cur_stage\": 2, \"users\": [" +
            " { \"userid\": 1, \"name\": \"me\", \"finish\": 3 }, { \"userid\": 2, \"name\": \"mate\", \"finish\": 1 } ] } }";

        [Fact]
        public void TeamReplyCountsFinishedPlayersAndOpensTheTeamView()
        {
            P9Game.Run(new[] { "RET_TEAM_INFO", Team }, server =>
            {
                typeof(UserManager).GetField("_userInfo", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(UserManager.Instance, new MainUserData { charid = 1, level = 30 });
                TeamCustomsManager team = TeamCustomsManager.Instance;
                team.StartTeamCustoms();
                Assert.True(P9Game.RunUntil(() => team.RetTeamCloneData != null && team.RetTeamCloneData.teamid == 9),
                    "no team: " + string.Join(",", server.Requests));
                Assert.Equal(Command.REQ_TEAM_INFO, server.Requests[0]);
                Assert.True(team.HasTeam());
                Assert.True(team.CheckIsCaptain());
                Assert.Equal(1, team.GetFinishNum());
                Assert.True(team.IsPass());
                Assert.False(team.IsCanBattle());
                Assert.True(P9Game.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.teamCustomsView),
                    "team view not opened");
            }, "Assets/Prefabs/GUI/UIClone2PrefabNew.prefab", "Assets/Prefabs/GUI/UICloneHeroItemPrefabNew.prefab");
        }
    }
}
