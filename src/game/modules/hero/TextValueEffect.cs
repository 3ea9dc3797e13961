/*
 * Plays a short pulse on its object: the scale tweens from 1 to 1.2 over 0.25 seconds, then back
 * to 1 over 0.15 seconds. _isShow makes calls during a running pulse do nothing. tweenid holds the
 * running tween so that OnDisable can cancel it and reset the scale.
 */
using Assets.Scripts.lib.superTween;
using System.Collections.Generic;
using UnityEngine;
namespace game.modules.hero
{
    public class TextValueEffect : MonoBehaviour
    {
        bool _isShow;

        private Vector3 v3 = new Vector3(1.20f, 1.20f, 1.20f);//可选择性动态显示闪动效果

        private void Awake()
        {
            this.InitAllChildren();
        }
        int tweenid;
        void OnDisable()
        {
            if (tweenid > 0)
            {
                SuperTween.Instance.Remove(tweenid);
                tweenid = 0;
                _isShow = false;
                base.gameObject.transform.localScale = Vector3.one;
            }
        }
        public void ShowEffect()
        {
            if (!_isShow)
            {
                _isShow = true;

                tweenid = SuperTween.Instance.To(Vector3.one, v3, 0.25f, value =>
                {
                    base.gameObject.transform.localScale = value;
                }, () =>
                {
                    // The return tween replaces tweenid, so disabling the object during the way
                    // back cancels the tween that is actually running.
                    tweenid = SuperTween.Instance.To(v3, Vector3.one, 0.15f, value =>
                    {
                        base.gameObject.transform.localScale = value;
                    }, () =>
                    {
                        tweenid = 0;
                        _isShow = false;
                    });
                });
            }
        }
    }
}
