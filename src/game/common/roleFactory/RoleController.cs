using UnityEngine;
using DG.Tweening;
using game.common.effect;
using System.Collections.Generic;
using Assets.Scripts.lib.superFunction;
using System;
using Assets.Scripts.lib.animatorFactoty;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;

namespace game.common.roleFactory
{
	/// <summary>
	/// Init must run first: it stores the ModelObj and fills Anim, which the play, cross-fade,
	/// speed and Dispose methods use. PlayAnim and both CrossFade overloads set Anim.clip, which
	/// SetNowAnimSpeed and RecoverAnimSpeed read to find the state to change. Effects go through
	/// EffectManager, with PlayEffect filtering repeated ids within one frame, and Dispose deletes
	/// mySelfEffect and releases each clip's use count.
	/// </summary>
	public class RoleController : MonoBehaviour
	{
		public Animation Anim;
		public float START_STRENGTH;
		public float now_fresnel_strength;
		public float TARGET_BLUE;
		private string _lastAnim;//上一个动作
		public bool isWeak;//是否濒死
		public int heroObjConfigId;
		protected ModelObj _modelObj;
		
		private EffectUnit mySelfEffect;

		protected string _animName;
		private bool updateShader;
		public float END_STRENGTH = 1.82f;
		public bool isUp = true;
		public float TARGET_RANGE = 1.43f;
		public float TARGET_RED = 1f;
		public float TARGET_GREEN = 0.05882353f;
		public float TARGET_ALPHA = 1f;
		private Vector4 colorV4 = new Vector4();
		
		private int _hideWhiteEffectIndex = -1999;
		private Vector4 whiteColor = new Vector4(1f,1f,1f,1f);
		
		public string LastAnim
		{
			get { return _lastAnim; }
		}
		/// <summary>
		/// TARGET_GREEN is overwritten from the model's shader_color_start, and _animName becomes
		/// the action folder name plus an underscore; every state starts at speed 1.
		/// </summary>
		public virtual void Init(ModelObj obj)
		{
			_modelObj = obj;
			_animName = _modelObj.action_folder_name + "_";

			TARGET_GREEN= _modelObj.shader_color_start;

			Anim = gameObject.GetComponent<Animation>();
			
			foreach (AnimationState state in Anim) {
				state.speed = 1f;
			}
		}

		/// <summary>
		/// Effect ids started during frame _lastPlayEffectTime; the bool value only marks presence,
		/// and the set is cleared when the frame changes.
		/// </summary>
		private Dictionary<int, bool> _lastPlayEffectIdDic = new Dictionary<int, bool>();
		private float _lastPlayEffectTime =-1;
		
		/// <summary>
		/// Treats heroObjConfigId as a HeroObj id when one exists and otherwise as a MonsterObj id;
		/// nothing starts if mySelfEffect is already set or the config's myself_effect is 0.
		/// </summary>
		public void initMyselfEffect()
		{
			bool isHero = StaticData.IsIDExists<HeroObj>(heroObjConfigId);
			if (isHero)
			{
				//添加脚底效果
				HeroObj heroObj = StaticData.GetData<HeroObj>(heroObjConfigId);
				if (mySelfEffect == null && heroObj.myself_effect != 0)
				{
					Action<EffectUnit> loadEffectOk = delegate(EffectUnit unit)
					{
						mySelfEffect = unit;
						mySelfEffect.MyDestroy = true;

						// A scaled role copies its scale onto each active child of the effect;
						// index 0 is skipped because GetComponentsInChildren returns the root
						// first. A role at (1.5, 1.5, 1.5) sets every child to (1.5, 1.5, 1.5),
						// replacing the child's own scale.
						if (gameObject.transform.localScale.x != 1)
						{
							Transform[] df = mySelfEffect.EffectObj.GetComponentsInChildren<Transform>(false);
							for (int i = 1; i < df.Length; i++)
							{
								df[i].localScale = new Vector3(gameObject.transform.localScale.x,gameObject.transform.localScale.y,gameObject.transform.localScale.z);
							}
						}
						
					};

					EffectManager.Instance.PlayEffect(heroObj.myself_effect, gameObject, null, null, loadEffectOk);
				}
			}
			else
			{
				//添加脚底效果
				MonsterObj monsterObj = StaticData.GetData<MonsterObj>(heroObjConfigId);
				if (mySelfEffect == null && monsterObj.myself_effect != 0)
				{
					Action<EffectUnit> loadEffectOk = delegate(EffectUnit unit)
					{
						mySelfEffect = unit;
						mySelfEffect.MyDestroy = true;
						
						if (gameObject.transform.localScale.x != 1)
						{
							Transform[] df = mySelfEffect.EffectObj.GetComponentsInChildren<Transform>(false);
							for (int i = 1; i < df.Length; i++)
							{
								df[i].localScale = new Vector3(gameObject.transform.localScale.x,gameObject.transform.localScale.y,gameObject.transform.localScale.z);
							}
						}
					};

					EffectManager.Instance.PlayEffect(monsterObj.myself_effect, gameObject, null, null, loadEffectOk);
				}
			}
			
		}

		public virtual void PlayAnim(string action)
		{
			// Runs first, so the previous Anim.clip returns to speed 1 even when the action is
			// "none"; the new action then plays from time 0 and becomes Anim.clip.
			RecoverAnimSpeed();
			if (action == "none")
				return;
			if(Anim == null)
				return;

			_lastAnim = action;
			Anim.Play(action);
			Anim[action].time = 0.0f;
			Anim.clip = Anim.GetClip(action);
		}

        public void SetAnimSpeed(string animName, float speedRate)
        {
            string key = animName;
            // Multiplies rather than sets, so rates compound: two calls with 0.5 leave a state at
            // speed 0.25 until RecoverAnimSpeed resets it.
            Anim[key].speed *= speedRate;
        }

		public virtual void AnimStop()
		{
			Anim.Stop();
		}

		/// <summary>
		/// 动画放慢播放
		/// </summary>
		public virtual void AnimSlow()
		{
			string key = "victory";
			
			// Sets "victory" to a quarter speed directly; a later play or cross-fade resets it to
			// 1 only if "victory" is Anim.clip then.
			Anim[key].speed = 0.25f;
		}

		public void ShowHitWhiteEffect()
		{
		}

		public void HideHitWhiteEffect()
		{
		}


		public void showMySelfEffect(bool isShow)
		{
			if (mySelfEffect != null)
			{
				mySelfEffect.EffectObj.SetActive(isShow);
			}
		}
		protected virtual void Update()
		{
		}

		/// <summary>
		/// crossFade动作
		/// </summary>
		/// <param name="action"></param>
		public void CrossFade(string action)
		{
			RecoverAnimSpeed();

			if (action == "none")
				return;

			_lastAnim = action;
			Anim.CrossFade(action);
			Anim.clip = Anim.GetClip(action);
		}

		public void PlayAnimByName(string animName)
		{
			Anim.Play(animName);
		}
        public void CrossFadeByName(string animName)
        {
            Anim.CrossFade(animName);
        }

		public void CrossFade(string action,float fadeTime)
		{
			RecoverAnimSpeed();
			
			if (action == "none")
				return;
			
			Anim.CrossFade(action,fadeTime);
			Anim.clip = Anim.GetClip(action);
		}

        public void SetNowAnimSpeed(float value)
        {
            if ((Anim == null) || (Anim.clip == null))
            {
                return;
            }

            // Only the state of Anim.clip changes, so clips started by PlayAnimByName or
            // CrossFadeByName, which leave Anim.clip as is, are not affected.
            Anim[Anim.clip.name].speed = value;
        }

        private void RecoverAnimSpeed()
        {
            if ((Anim == null) || (Anim.clip == null))
            {
                return;
            }

            Anim[Anim.clip.name].speed = 1;
        }

		public virtual void DispatchAnimationEventHandler(string[] strs)
		{
			//这里会从AnimationClip关键祯传过来"0_sound_iberia_female_skill_1.4"
			string str = strs[0];
			// The first string names the event and the rest become its data: ["hit", "a", "b"]
			// dispatches "hit" with data {"a", "b"}, while a single string leaves data unset.
			SuperEvent evt = new SuperEvent(str);
			if (strs.Length > 1)
			{
				object[] obj = new object[strs.Length - 1];
				for (int i = 1; i < strs.Length; i++)
				{
					obj[i - 1] = strs[i];
				}
				evt.data = obj;
			}
			
			SuperFunction.Instance.DispatchEvent(gameObject, evt);
		}

		/// <summary>
		/// 只定义清理内存操作
		/// </summary>
		public virtual void Dispose()
		{
			SuperFunction.Instance.RemoveEventListener(gameObject);
			if (mySelfEffect != null)
			{
				EffectManager.Instance.DeleteEffect(mySelfEffect);
				mySelfEffect = null;
			}
			

			// Each state releases one path: folder "hero" and state "idle" release
			// "Assets/Prefabs/AnimationClip/hero/idle.anim".
			foreach (AnimationState state in Anim)
			{
				AnimationClipFactory.Instance.DelUseNum("Assets/Prefabs/AnimationClip/"+_modelObj.action_folder_name+"/"+state.name+".anim");
			}
		}

		public bool PlayEffect(int effectId, Action<EffectUnit> loadEffectOk)
		{
			// Time.frameCount is used as the frame marker; a repeat id within the same frame is
			// ignored and returns false.
			if (_lastPlayEffectTime == Time.frameCount && _lastPlayEffectIdDic.ContainsKey(effectId))
			{
				return false;
			}

			// Id 5 at frame 100 plays and returns true, id 5 again at frame 100 returns false, id
			// 7 at frame 100 plays, and id 5 at frame 101 clears the set and plays.
			if (_lastPlayEffectTime != Time.frameCount)
			{
				_lastPlayEffectIdDic.Clear();
			}

			_lastPlayEffectIdDic.Add(effectId, true);
			_lastPlayEffectTime = Time.frameCount;
			
			EffectManager.Instance.PlayEffect(effectId, gameObject, null, null, loadEffectOk);
			
			return true;
		}


        public void PlayStarUp()
        {

        }
	}
}
