using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superGraphicRaycast;
using game.common;
using game.common.config;
using game.modules.commonStory;
using jalvonia.game.common.manager;
using UnityEngine;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// Novice guide. With the guide setting on, the main screen starts the guide as it opens at the step the
    /// user's guide record names (NTF_GUIDE_NODE). guide.csv: step 10901 circles the up-right group's page button with
    /// its text, and its tap saves the record of step 10902 (REQ_GUIDE_NODE) and goes on to 10902, which circles the
    /// bag button. Step 10900 is a battle-talk step (type_guide 1): its talk shows first, a tap on the screen ends it
    /// and circles the page button, whose tap goes on to 10902. Step 10903 plays a story first (avgbefore_id: avg rows 1
    /// and 2, through CommonDialogStory): a tap on its mask ends each line, then the page button is circled. Step 10607
    /// has no target: it ends when the challenge letter is closed (RestartGuide), then plays its story (avgafter_id, avg
    /// rows 1 and 2) and, the last step, ends the guide. Each test ends the guide (GuideOver), switches the setting off
    /// and gives back the user's record.
    /// </summary>
    [Collection("Game")]
    public class GuideTests
    {
        static int guideId;
        static List<int> guideAlready;

        [Fact]
        public void MainScreenStartsTheGuideAtTheSavedStepAndATapGoesOnToTheNextStep()
        {
            GameSession.Open();
            try
            {
                Guide guide = StartGuide();
                GameObject button = Player.Host.FindActive("sub_btn_upright_change");
                Assert.Contains("Tap here to see the other buttons.", GameSession.Texts(guide));
                GameObject circle = PublicTools.FindChild(guide.gameObject, "circle");
                Assert.True(circle.activeSelf);
                Assert.Equal(button.transform.position.x, circle.transform.position.x, 3);
                Assert.Equal(button.transform.position.y, circle.transform.position.y, 3);
                // Only the circled button takes taps: the raycasters let through objects tagged GuideClick alone.
                Assert.True(SuperGraphicRaycastScript.Instance.filter);
                Assert.Equal("GuideClick", button.tag);
                Assert.NotEqual("GuideClick", Player.Host.FindActive("sub_btn_bb_110600").tag);

                int saves = GameSession.Server.Requests.Count(r => r == Command.REQ_GUIDE_NODE);
                GameSession.Click(button);
                Assert.True(GameSession.RunUntil(() => guide.nowIndex == 10902
                    && GameSession.Texts(guide).Contains("Tap here to open the bag.")), "the guide did not go on to its next step");
                Assert.Equal(saves + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_GUIDE_NODE));
                Assert.Equal(10902, UserManager.Instance.GuideId);
                Assert.NotEqual("GuideClick", button.tag);
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("sub_btn_bb_110600").tag == "GuideClick"),
                    "the next step's button does not take the taps");
            }
            finally
            {
                EndGuide();
            }
        }

        [Fact]
        public void ARefusedSaveAlertsAndTheGuideGoesOn()
        {
            GameSession.Open();
            try
            {
                GameSession.Reply("RET_GUIDE_NODE", "{ \"type\": \"MsgPb.RetGuideNode\", \"fields\": { \"ret_code\": 1 } }");
                Guide guide = StartGuide();
                GameSession.Click(Player.Host.FindActive("sub_btn_upright_change"));
                Assert.True(GameSession.Alerted("The guide step could not be saved."), "no alert of the refused save");
                Assert.Equal(10902, guide.nowIndex);
            }
            finally
            {
                EndGuide();
            }
        }

        [Fact]
        public void ABattleTalkStepShowsItsTalkAndATapOnTheScreenShowsTheCircle()
        {
            GameSession.Open();
            try
            {
                Guide guide = StartGuide(10900);
                game.common.guide.GuideDialogAnimationBattle talk = GameSession.Shown<game.common.guide.GuideDialogAnimationBattle>();
                Assert.NotNull(talk);
                Assert.Contains("Let me show you around first.", GameSession.Texts(talk));
                // While the talk shows, the screen's buttons take no taps; a tap on the screen ends the talk and opens them.
                int open = SuperGraphicRaycastScript.Instance.isOpen;
                Assert.True(open <= 0);
                Player.Host.Wait(45);
                Input.SetMouseButton(0, true);
                Player.Host.Wait(2);
                Input.SetMouseButton(0, false);
                Assert.True(GameSession.RunUntil(() => !talk.gameObject.activeSelf && SuperGraphicRaycastScript.Instance.isOpen == open + 1),
                    "a tap did not end the talk");
                GameSession.Click("sub_btn_upright_change");
                Assert.True(GameSession.RunUntil(() => guide.nowIndex == 10902), "the guide did not go on after the talk step");
            }
            finally
            {
                EndGuide();
            }
        }

        [Fact]
        public void AStoryStepPlaysItsLinesOnTapsAndThenCirclesItsButton()
        {
            GameSession.Open();
            try
            {
                Guide guide = StartGuide(10903, false);
                CommonDialogStory story = GameSession.Shown<CommonDialogStory>();
                Assert.NotNull(story);
                GameObject mask = PublicTools.FindChild(story.gameObject, "Click_mask");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(story).Contains(Line(1))), string.Join(" | ", GameSession.Texts(story)));
                GameSession.Click(mask);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(story).Contains(Line(2))), string.Join(" | ", GameSession.Texts(story)));
                // The step's button takes taps only once the story has ended.
                GameObject button = Player.Host.FindActive("sub_btn_upright_change");
                Assert.NotEqual("GuideClick", button.tag);
                GameSession.Click(mask);
                Assert.True(GameSession.RunUntil(() => !story.gameObject.activeSelf && button.tag == "GuideClick"
                    && GameSession.Texts(guide).Contains("Tap here to see the other buttons.")), "the story did not end in the step's circle");
                GameSession.Click(button);
                Assert.True(GameSession.RunUntil(() => guide.nowIndex == 10902), "the guide did not go on after the story step");
            }
            finally
            {
                EndGuide();
            }
        }

        [Fact]
        public void AStepEndedByItsViewPlaysTheStoryAfterItAndEndsTheGuide()
        {
            GameSession.Open();
            try
            {
                StartGuide(10607, false);
                Campaign.ChapterDifficultyTests.OpenDifficulty("btn_jy");
                GameSession.Click("Panel_CL_btn");
                Assert.NotNull(GameSession.Shown<game.modules.campaign.challengeletter.UIChallengeLetterInfo>());
                int saves = GameSession.Server.Requests.Count(r => r == Command.REQ_GUIDE_NODE);
                GameSession.Click("Btn_close");
                CommonDialogStory story = GameSession.Shown<CommonDialogStory>();
                Assert.NotNull(story);
                Assert.Equal(saves + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_GUIDE_NODE));
                GameObject mask = PublicTools.FindChild(story.gameObject, "Click_mask");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(story).Contains(Line(1))), string.Join(" | ", GameSession.Texts(story)));
                // While the story plays, only its mask takes taps.
                Assert.True(SuperGraphicRaycastScript.Instance.filter);
                Assert.Equal("GuideClick", mask.tag);
                GameSession.Click(mask);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(story).Contains(Line(2))), string.Join(" | ", GameSession.Texts(story)));
                GameSession.Click(mask);
                Assert.True(GameSession.RunUntil(() => !Guide.isStart), "the guide did not end after the story");
                Assert.False(SuperGraphicRaycastScript.Instance.filter);
            }
            finally
            {
                // The last step saved the guide as done (-1): the main screen, opened again, must not start another.
                ConfigurationData.Instance.IsGuide = false;
                Campaign.ChapterDifficultyTests.BackToNormal();
                EndGuide();
            }
        }

        static string Line(int row)
        {
            return TextCsv.Load("avg_ui_conversation_" + row).Split(':')[1];
        }

        // The user's record names the step (10901); the main screen starts the guide as it opens again (back from the bag).
        // A step with a story before it circles its button only after the story (circled false).
        static Guide StartGuide(int step = 10901, bool circled = true)
        {
            guideId = UserManager.Instance.GuideId;
            guideAlready = new List<int>(UserManager.Instance.GuideAlready);
            ConfigurationData.Instance.IsGuide = true;
            GameSession.Server.Push(Command.NTF_GUIDE_NODE, "{ \"type\": \"MsgPb.NtfGuideNode\", \"fields\": { \"node\": \"" + step + "\" } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.GuideId == step), "the guide record did not arrive");
            GameSession.Click("sub_btn_bb_110600");
            Assert.NotNull(GameSession.Shown<game.modules.bag.UIBagView>());
            GameSession.ToMainScreen();
            Guide guide = GameSession.Shown<Guide>();
            Assert.NotNull(guide);
            Assert.True(GameSession.RunUntil(() => guide.nowIndex == step && (!circled || Player.Host.FindActive("sub_btn_upright_change").tag == "GuideClick")),
                "the guide does not circle its step's button");
            return guide;
        }

        // The last step's tap ends the guide as a player ends it (it opens the bag too); a guide stopped short is ended.
        static void EndGuide()
        {
            if (Guide.isStart && Guide.Instance != null && Guide.Instance.nowIndex == 10902)
            {
                GameSession.Click("sub_btn_bb_110600");
                GameSession.RunUntil(() => !Guide.isStart);
            }
            if (Guide.Instance != null) Guide.Instance.GuideOver();
            ConfigurationData.Instance.IsGuide = false;
            string record = guideId == 0 ? "" : guideId + (guideAlready.Count > 0 ? "$" + string.Join("%", guideAlready) : "");
            GameSession.Server.Push(Command.NTF_GUIDE_NODE, "{ \"type\": \"MsgPb.NtfGuideNode\", \"fields\": { \"node\": \"" + record + "\" } }");
            Assert.True(GameSession.RunUntil(() => !Guide.isStart && UserManager.Instance.GuideId == guideId), "the guide did not end");
            Assert.Null(GameSession.Active<Guide>());
            GameSession.ToMainScreen();
        }
    }
}
