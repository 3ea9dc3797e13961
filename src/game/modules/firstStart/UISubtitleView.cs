/*
 * Opening the view scrolls the subtitle text upward with a 25-unit SuperTween. When the scroll
 * ends and a further 0.1 delay passes, it plays story 1000101, and the story callback starts the
 * demonstration battle. SecondOpenEnd plays story 1000301 and then opens the login panel instead.
 * Nothing in this file calls it.
 */
using Assets.Scripts.lib.superTween;
using UnityEngine;
using UnityEngine.UI;
using game.modules.firststart;

namespace game.modules.firstStart
{
    public class UISubtitleView : jalvonia.game.common.ui.ViewBase
    {
        private UISubtitleViewModel _svm;

        [UIChild("Text_content")]
        private Text Text_content;

        int _index;

        int _height;
        private float[,] _curList;

		void Awake()
		{
			this.InitAllChildren();
		}


        /// <summary>
        /// 初始化显示数据
        /// </summary>
        /// <param name="model"></param>
        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            _svm = model as UISubtitleViewModel;
            this.TweenText();

        }



        private void FirstOpen()
        {
        }

        public void SecondOpen()
        {
        }

        private void TweenText()
        {
            Vector3 from = new Vector3(286.5f, -1180, 0);
            Vector3 to = new Vector3(286.5f, 1182, 0);
            // Moves the text from y -1180 to y 1182 at fixed x 286.5, setting localPosition on
            // every tween update.
            SuperTween.Instance.To(from, to, 25, (Vector3 value) =>
            {
				Text_content.transform.localPosition = value;
            }, 
            ()=> 
            {
                SuperTween.Instance.DelayCall(0.1f, () =>
                {
                    FirstOpenEnd();
                });
            });
        }

        private void FirstOpenEnd()
        {
            AvgStoryPlayer.Instance.Play(1000101, false, (bool value) => {
                DemonstrationBattleManager.Instance.StartDemonstration();
            }, 0);

        }

        public void SecondOpenEnd()
        {
            AvgStoryPlayer.Instance.Play(1000301, false, (bool value) => {
                jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.GameLogin, null);
            }, 0);
        }


        public override void Close()
        {
            base.Close();
        }

    }


}
