/*
 * Extends the normal battle view with an animation sub-view, which AwakeUi adds as a component
 * after the lower layers. Open, ClearUI and Destroy run the base chain and this sub-view. The four
 * animation methods pass their calls straight to it.
 */
using System;
using jalvonia.game.common.ui.model;

namespace game.modules.battle
{
	public class BattleAnimView : BattleNormalView
	{
		BattleAnimationSubView _animationSubView;
        protected override void AwakeUi()
        {
            base.AwakeUi();
            _animationSubView = gameObject.AddComponent<BattleAnimationSubView>();
        }

        public override void ClearUI()
        {
            base.ClearUI();
            _animationSubView.ClearUI();
        }

        public override void Destroy()
        {
            base.Destroy();
            _animationSubView.Destroy();
        }

        public override void Open(PanelModelBase model)
        {
            // The sub-view opens before base.Open, so it already holds the model when the lower
            // layers open.
            _animationSubView.Open(model);
            base.Open(model);
        }

		public override void ShowAttackStopAnimation()
		{
			_animationSubView.ShowAttackStopAnimation();
		}

		public override void ShowKaiChang(int mave, Action callBack)
		{
			_animationSubView.ShowKaiChang(mave, callBack);
		}

		public override void ShowKaiChangToDwa(Action callBack)
		{
			_animationSubView.ShowKaiChangToDwa(callBack);
		}

		public override void ShowProcessStop()
		{
			_animationSubView.ShowProcessStop();
		}
    }
}
