/*
 * Plays the equipment screen's level-up, quality-up and awaken effects on the big-image widget and
 * passes the caller's completion callback through. Level-up and awaken run as coroutines started
 * by StartCoroutineManager, so the call returns before the effect ends, and follow-up work belongs
 * in the callback.
 */
using UnityEngine;
using System;
using System.Collections;
using game.common.ui;
using Assets.Scripts.game.common.ui;
using utils;
using game.common;
using game.modules.hero;

namespace game.modules.equip
{
	/// <summary>
	/// 界面所有动画的控制都在此类中
	/// </summary>
	public class UIEquipEffect : MonoBehaviour
	{
		[UIChild("Panel_show_big_img")]
		private WidgetEquipBigImgShow m_bigImgShow;
		

		public void PlayUpgradeLevelEffect(bool isAdvanced, int playTimes, Action callback)
		{
			StartCoroutineManager.Start(UpgradeLevelEffect(isAdvanced, playTimes, callback));
		}
		/// <summary>
		/// 播放装备等级提升的特效
		/// </summary>
		IEnumerator UpgradeLevelEffect(bool isAdvanced, int playTimes, Action callback = null)
		{
			// Both branches play the same flash; the advanced branch only defers it behind a
			// zero-second wait.
			if (!isAdvanced)
			{
				m_bigImgShow.PlayFlashEffect(1, callback, true);
			}
			else
			{
				yield return Yielders.WaitForSeconds(0.0f);
				m_bigImgShow.PlayFlashEffect(1, callback, true);
			}
		}
		/// <summary>
		/// 播放装备品质提升的特效
		/// </summary>
		public void PlayUpgradeQualityEffect(Action callback)
		{
			m_bigImgShow.PlayFlashEffect(1, callback, false);
		}
		/// <summary>
		/// 播放装备的觉醒特效
		/// </summary>
		public void PlayAwakenEffect(Action callback = null)
		{
			StartCoroutineManager.Start(AwakenEffect(callback));
		}
		IEnumerator AwakenEffect(Action callback)
		{
			SoundPlay.Instance.PlayEffectByID(41);
			yield return Yielders.WaitForSeconds(0.0f);
			// The callback runs after the wait, not in the same call as the sound; a null callback
			// is allowed.
			if (callback != null)
			{
				callback();
			}
		}

		void Awake()
		{
			this.InitAllChildren();
		}
	}
}
