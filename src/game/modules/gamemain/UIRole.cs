/*
 * Animator-driven hero model for UI screens. Init caches the Animator, setData binds the hero data
 * and the "Bip001 Spine1" bone, and PlayAnim fires triggers by name. PlayAnimAndVoice pairs a
 * trigger with a voice and holds isAnimPlaying true for about the length of the triggered state.
 * That flag blocks the two tap handlers until it clears. During a star-up sequence, AnimSlow and
 * AnimStop slow or freeze the Animator.
 */
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.publicTools;
using UnityEngine;
using System;
using game.common;
using game.common.roleFactory;
using game.data;
using game.modules.hero;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.superTween;
using game.modules.hero.starlevel;

namespace game.modules.gamemain
{
    public class UIRole : RoleController
    {
        public bool IsOwner { get; set;}
        public int PlaceIndex { get; set; }
        public HeroData DataRole { get; set; }
        public GameObject buff_bone;
        public override void Init(ModelObj obj)
        {
            base.Init(obj);

            _animator = gameObject.GetComponent<Animator>();
        }

        public void SetPosition(Vector3 pos)
        {
            transform.position = pos;
        }

        public void SetRotation(Vector3 rot)
        {
            transform.eulerAngles = rot;
        }

        public void SetScale(Vector3 scale)
        {
            transform.localScale = scale;
        }

        public override void PlayAnim(string action)
        {
            // The action string is used as an Animator trigger name, so it must match a trigger in
            // the controller.
            _animator.SetTrigger(action);
        }

        public void PlayAnimAndVoice(string animAction, int voiceId)
        {
            PlayAnim(animAction);
            SoundPlay.Instance.PlayAvgVoice(voiceId, AvgVoiceType.RoleVoice);
            // The flag is set before the delay calls, so taps during the animation return early.
            isAnimPlaying = true;
            SuperTween.Instance.DelayCall(0.5f,
                () =>
                {
                    // The state length is read 0.5 s after the trigger, and the 0.5 s already
                    // waited is then subtracted. For example, a 3.2 s state clears the flag 2.7 s
                    // later, about 3.2 s after the start.
                    var stayTime = _animator.GetCurrentAnimatorStateInfo(0).length - 0.5f;
                    SuperTween.Instance.DelayCall(stayTime,
                        () => { isAnimPlaying = false; });
                });
        }

        public override void Dispose()
        {
            // Releases this model's use of the shared controller in AnimatorFactory before the
            // object is destroyed.
            AnimatorFactory.Instance.DelUseNum(_animator.runtimeAnimatorController);
            UnityEngine.Object.Destroy(gameObject);
        }

        public void Recircle()
        {
        }

        private void clickRole(SuperEvent e)
        {
            if (!MainGameManager.Instance.openTouch)
                return;

            // Index 1 of the event data is the click type; only type 0 acts.
            int type = (int)e.data[1];
            if (type == 0)
            {
                HeroMsgViewModel viewModel = new HeroMsgViewModel();
                viewModel.heroId = DataRole.heroObj.ID;
                jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.heroMsgView, viewModel);
            }
        }

        private void OnClickRole2PlayAnimAndVoice(SuperEvent e)
        {
            if (!MainGameManager.Instance.openTouch)
                return;
            if (isAnimPlaying)
                return;
            int type = (int)e.data[1];
            if (type == 0)
            {
                // The special action and voice arrays are read with one index, so action i plays
                // voice HeroMainCv[i].
                int index = UnityEngine.Random.Range(0, DataRole.fashionData.HeroMainSpecialCvAct.Length);
                PlayAnimAndVoice(DataRole.fashionData.HeroMainSpecialCvAct[index],
                    DataRole.fashionData.HeroMainCv[index]);
            }
        }

        public void OnClickRoleBodyToPlayAnimAndVoice(string anim)
        {
            if (!MainGameManager.Instance.openTouch)
                return;
            if (isAnimPlaying)
                return;
            int index = 0;
            // Part names map head to 0, breast to 1 and hips to 2; any other name keeps 0. The
            // name itself is also the trigger that is played.
            if (anim == "head")
            {
                index = 0;
            }
            else if (anim == "breast")
            {
                index = 1;
            }
            else if (anim == "hips")
            {
                index = 2;
            }

            // The slot is replaced by the voice id stored at that position. With a two-entry
            // Interaction_sound_effects, "hips" gives slot 2, which is out of range, so voice id 0
            // is played.
            if (index < DataRole.fashionData.Interaction_sound_effects.Length)
            {
                index = DataRole.fashionData.Interaction_sound_effects[index];
            }
            else
            {
                index = 0;
            }

            PlayAnimAndVoice(anim, index);
        }
        
        public bool IsPlayingAnim { get { return isAnimPlaying; } }

        #region

        public void setData(int placeIndex, HeroData roleData)
        {
            this.PlaceIndex = placeIndex;
            DataRole = roleData;
            heroObjConfigId = roleData.heroObj.ID;

            buff_bone = PublicTools.FindChild(gameObject, "Bip001 Spine1");
            // Resetting the flag lets a freshly bound role respond to taps at once.
            isAnimPlaying = false;
        }

        #endregion

        public override void AnimSlow()
        {
            // This takes effect only during a star-up: the role is recorded as
            // UIHeroStarUpPrefab.CurrentRole and plays at quarter speed.
            if(UIHeroStarUpPrefab.OnStarUp)
            {
                UIHeroStarUpPrefab.CurrentRole = this;
                _animator.speed = 0.25f;
            }
        }

        public override void AnimStop()
        {
            if(UIHeroStarUpPrefab.OnStarUp)
            {
                // Speed 0 freezes the current pose until something sets the speed again.
                _animator.speed = 0;
            }
        }

		#region private
		private Animator _animator;
		private bool isAnimPlaying;
		#endregion
    }
}
