/*
 * Plays a full-screen video beat. Play shows the interim overlay and blocks input, then on the
 * next frame reads the video entry's file name and starts Handheld.PlayFullScreenMovie. One frame
 * later it calls EndPlay, which hides the overlay and finishes through the base class. OnSkip and
 * Dispose do nothing.
 */
using System;
using Assets.Scripts.lib.superTween;
using SRF;
using UnityEngine;

namespace game.modules.avg
{
    public class AvgVideoStory : AvgStoryBase
    {

        public AvgVideoStory(AvgStoryType storyType, AvgStoryController storyController, AvgView avgView,AvgPoolController avgPoolController) :
            base(storyType, storyController, avgView,avgPoolController)
        {

        }

        public override void Play(AvgObj avgObj,Action onCurrentStoryComplete)
        {
            base.Play(avgObj,onCurrentStoryComplete);

            this.avgView.AvgInterim.SetActive(true);
            storyController.CanInput = false;
            
            SuperTween.Instance.NextFrameCall(() =>
            {
                string path = StaticData.GetData<VideoObj>(avgObj.avg_video).file_name_and_postfix;
                // Black background, input cancels playback, and the video fills the screen keeping
                // its aspect ratio.
                Handheld.PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
                SuperTween.Instance.NextFrameCall(() => { EndPlay(); });
            });   
            
        }

        protected override void EndPlay()
        {
            avgView.AvgInterim.SetActive(false);
            base.EndPlay();
        }

        public override void Dispose()
        {
            
        }

        public override void OnSkip()
        {
            
        }
    }
}
