using System.Linq;
using Assets.Scripts.lib.publicTools;
using game.common;
using jalvonia.game.common.manager;
using game.modules.Skill;
using game.modules.skill;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Skill training: the hero detail's skill button opens the skill tree (SkillDataManager.EnterSkillView
    /// through the loading view) with a head for each hero and the selected hero's ultimate tree: its main ball is
    /// the hero's skill 100102 at level 1 with its experience towards level 2 (skill_exp: 50). The talent tree's main
    /// ball is the buff 1001301, not learned: level 1 costs 100 gold and 2 skill points (the hero has none). The tree
    /// opens through the loading panel, which leaves no main panel set when it closes; each test leaves by the back
    /// button, as a person does (GameSession.ToMainScreen does not go back from that state).
    /// </summary>
    [Collection("Game")]
    public class SkillTreeTests
    {
        static UISkillView OpenSkills()
        {
            HeroDetailTests.OpenHeroDetail();
            GameSession.Click("btn_equip_jn");
            UISkillView view = GameSession.Shown<UISkillView>();
            Assert.NotNull(view);
            // The loading panel takes itself out of the panel stack once the tree is open.
            Assert.True(GameSession.RunUntil(() => GameSession.Active<game.modules.loading.UILoadingView>() == null), "the loading panel stays");
            Player.Host.Wait(120);
            return view;
        }

        static void Leave(UISkillView view)
        {
            GameSession.Click("btn_black");
            Assert.True(GameSession.RunUntil(() => !view.gameObject.activeInHierarchy && GameSession.Active<game.modules.hero.HeroMsgView>() != null),
                "the back button did not go back to the hero");
        }

        [Fact]
        public void SkillButtonOpensTheTreeWithTheHerosSkillLevelAndExperience()
        {
            UISkillView view = OpenSkills();
            try
            {
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("0/50")), "the skill's experience is not shown");
                string[] texts = GameSession.Texts(view);
                Assert.Contains("Whirlwind", texts);
                Assert.Contains("1", texts);
                Assert.Equal(2, view.GetComponentsInChildren<UISkillHeroHeadRedDot>(false).Length);
            }
            finally
            {
                Leave(view);
            }
        }

        [Fact]
        public void TalentLevelUpWithoutSkillPointsAlertsAndSendsNothing()
        {
            GameSession.Start();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int gold = user.gold;
            user.gold = 1000;
            UISkillView view = OpenSkills();
            try
            {
                GameSession.Click(PublicTools.FindChild(view.gameObject, "Tab_3"));
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Iron Will")), "the talent tree is not shown");
                string[] texts = GameSession.Texts(view);
                Assert.Contains("100", texts);
                Assert.Contains("0/2", texts);
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(PublicTools.FindChild(view.gameObject, "btn_sj"));
                Assert.True(GameSession.Alerted("Not enough skill points"), "no alert of the lack of skill points");
                Assert.DoesNotContain(Command.REQ_UP_SKILLTREE, GameSession.Server.Requests.Skip(sent));
            }
            finally
            {
                user.gold = gold;
                Leave(view);
            }
        }
    }
}
