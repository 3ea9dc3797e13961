/*
 * Animates an experience bar: ShowExp triggers the show animation, tweens the slider and a glow
 * effect from one fill value to another, then calls back after a short delay. Every tween and
 * delayed call is tagged so that Dispose can cancel whichever stage is running.
 */
using Assets.Scripts.lib.superTween;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.Skill
{
    public class UISkillExpEffctController:MonoBehaviour
    {
        [UIChild("eff_ui_bollRoot_shengji")]
        private Slider _slider;

        [UIChild("eff_guild_progressbar")]
        private GameObject _effect;

        private Animator _animator;
        /// <summary>
        /// Holds the id of the most recent tween or delayed call; each stage overwrites it.
        /// </summary>
        private int tagId;

        private string SkillExpEffectTag= "SkillExpEffectTag";

        private void Awake()
        {
            this.InitAllChildren();
            _animator = GetComponent<Animator>();
        }


        void Start()
        {
        }

        void Update()
        {
        }


        public void ShowExp(float startValue,float endValue,System.Action action)
        {
            _animator.SetTrigger("show");
            // A rising value tweens directly over one second; otherwise the bar wraps through
            // full.
            if (startValue<endValue)
            {
                 tagId = SuperTween.Instance.To(startValue, endValue, 1, (v) => {
                     _slider.value = v;
                     // The effect's x offset moves in proportion to the fill value.
                     _effect.transform.localPosition = new Vector3(156.2f * v, 0, 0);
                 
                }, () =>
                {
                    if (action!=null)
                    {
                        // The callback runs 0.2 seconds after the bar stops.
                        tagId= SuperTween.Instance.DelayCall(0.2f, action);
                        SuperTween.Instance.SetTag(tagId, SkillExpEffectTag);
                    }
                   
                });
                SuperTween.Instance.SetTag(tagId, SkillExpEffectTag);
            }
            else
            {
                 // In the wrap case, 0.8 to 0.3 fills from 0.8 to 1 in half a second, then from 0
                 // to 0.3 in another half second. Equal start and end values also take this path
                 // and show a full loop.
                 tagId= SuperTween.Instance.To(startValue, 1, 0.5f, (v) => {
                     _slider.value = v;
                     _effect.transform.localPosition = new Vector3(156.2f * v, 0, 0);
                 }, () =>
                {

                    tagId = SuperTween.Instance.To(0, endValue, 0.5f, (v) => {
                        _slider.value = v;
                        _effect.transform.localPosition = new Vector3(156.2f * v, 0, 0);
                    }, () =>
                    {
                        if (action!=null)
                        {
                            tagId= SuperTween.Instance.DelayCall(0.2f, action);
                            SuperTween.Instance.SetTag(tagId, SkillExpEffectTag);
                        }
                      
                    });
                    SuperTween.Instance.SetTag(tagId, SkillExpEffectTag);

                });
                SuperTween.Instance.SetTag(tagId, SkillExpEffectTag);
            }

          


        }



        public void Dispose()
        {
            SuperTween.Instance.RemoveWithTag(SkillExpEffectTag, false);
        }
    }
}
