/*
 * Tips popup that plays its in animation, waits, then plays the same clip backwards and goes back.
 * Open resets the state to TipsIn and records the tips as seen for the current high-level shop end
 * time. Update advances the state each frame, and a tap while idle ends the wait early.
 */
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui.events;
using Assets.Scripts.lib.superTween;

namespace game.modules.Shop
{
    public class ShopTipsView : ViewBase
    {
        private ShopTipsModel _model;

        /// <summary>
        /// Gates Update. It is cleared once the out step starts, so the reverse clip and Back are
        /// scheduled only once per Open.
        /// </summary>
        private bool _enable;
        private TipsState _nowTipsState;
        private enum TipsState
        {
            TipsIn,
            TipsIdle,
            TipsOut
        }

        [UIChildAttribute("Panel_tips")]
        private Animation _animation;

        [Header("Tips进入动画名称")]
        [SerializeField]
        private string _tipsInAnimName = "shop_high_tips_in";

        float timer;

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(gameObject).onClick = OnClick;
        }

        void OnClick(GameObject obj)
        {
            // Taps during the in step, or after the out step has begun, are ignored.
            if (_nowTipsState == TipsState.TipsIdle)
            {
                _nowTipsState = TipsState.TipsOut;
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            _model = model as ShopTipsModel;
            _enable = true;
            _nowTipsState = TipsState.TipsIn;
            ShopTool.SetLookedOpenTipsHLShop(ShopDataManager.Instance.HLShopEndTime);
        }

        void Update()
        {
            if (_enable)
            {
                switch (_nowTipsState)
                {
                    case TipsState.TipsIn:
                        // Speed and time are reset because the out step leaves the clip reversed
                        // and positioned at its end.
                        _animation[_tipsInAnimName].speed = 1;
                        _animation[_tipsInAnimName].time = 0;
                        _animation.Play(_tipsInAnimName);
                        _nowTipsState = TipsState.TipsIdle;
                        break;
                    case TipsState.TipsIdle:
                        // Once the clip stops, one SetStateToOut call is scheduled for 1 second
                        // later; IsInvoking keeps later frames from queuing more calls.
                        if (!_animation.isPlaying && !IsInvoking("SetStateToOut"))
                        {
                            Invoke("SetStateToOut", 1f);
                        }
                        break;
                    case TipsState.TipsOut:
                        // Drops the pending SetStateToOut if a tap got here first.
                        CancelInvoke();
                        _animation[_tipsInAnimName].speed = -1;
                        // Playing at speed -1 from the clip's length runs the in animation
                        // backwards, and Back is called after one clip length.
                        _animation[_tipsInAnimName].time = _animation[_tipsInAnimName].length;
                        _animation.Play(_tipsInAnimName);
                        SuperTween.Instance.DelayCall(_animation[_tipsInAnimName].length, () => { Back(); });
                        _enable = false;
                        break;
                }
            }
            
        }

        void SetStateToOut()
        {
            _nowTipsState = TipsState.TipsOut;
        }

        public override void Close()
        {
            // Runs the model's closeCallback when one is set.
            if (_model.closeCallback != null)
            {
                _model.closeCallback();
            }
        }
    }
}
