using System;
using System.Linq;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.P3
{
    /// <summary>
    /// Part P3 without a login (P9Game sets the game's side up as GameRoot does): the martial-art study panel opened by
    /// its manager once the server has answered the study-list request, and the rule view opened over it as its
    /// callers open it, then closed with its button.
    /// </summary>
    [Collection("Engine")]
    public class CommonUiTests
    {
        [Fact]
        public void MartialArtPanelOpensOnTheServersListAndTheRuleViewShowsAndClosesOverIt()
        {
            P9.P9Game.Run(new string[0], server =>
            {
                // The martial-art study panel, as its manager opens it once the server has sent the study list
                // (none here), is the full-screen panel the dialogs stack on.
                game.modules.materialArtStudy.MartialArtManager.Instance.OpenMaterialArtView(null);
                Assert.True(P9.P9Game.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.MaterilArtSutdy
                    && Shown(ModuleVoAssemble.MaterilArtSutdy)), "the martial-art panel did not open");
                Assert.Contains(game.common.Command.REQUEST_MARTIAL_ARTS_STATE_LIST, server.Requests);

                UIRuleModel model = new UIRuleModel();
                model.ruleStr = "first/nsecond";
                bool closed = false;
                model.OnRulePanelClose += m => closed = true;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
                Assert.True(P9.P9Game.RunUntil(() => Text(ModuleVoAssemble.RuleView, "Content") == "first\nsecond"), "the rule view did not show the rule");
                Assert.True(Player.Host.Click("btn_close"));
                Assert.True(P9.P9Game.RunUntil(() => !Shown(ModuleVoAssemble.RuleView)), "close did not close the rule view");
                Assert.True(closed);
            });
        }

        static bool Shown(OpenPanelVO vo)
        {
            GameObject panel = DOAUIPanelManager.Instance.GetViewByVo(vo);
            return panel != null && panel.activeInHierarchy;
        }

        /// <summary>The text of the shown panel's child of that name, or null.</summary>
        static string Text(OpenPanelVO vo, string name)
        {
            if (!Shown(vo)) return null;
            Text text = DOAUIPanelManager.Instance.GetViewByVo(vo).GetComponentsInChildren<Text>(true).FirstOrDefault(t => t.gameObject.name == name);
            return text == null ? null : text.text;
        }
    }
}
