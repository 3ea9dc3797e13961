/*
 * The counterpart of CameraToolUnit for CameraToolMax. It plays the clip on the Animation
 * component of DOALayerManager's camera container, not the main camera. Play starts the clip as
 * "CameraAnim" and waits for eventName on the container's GameObject. That event stops the clip,
 * clears CameraToolMax._curCameraUnit and runs the callback once. Stop ends the clip early, runs
 * the callback only when isActionBack is set, and then starts CameraToolMax's queued unit.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using System;
using UnityEngine;

namespace game.common.tools
{
	public class CameraToolUnitMax
	{
		public AnimationClip clip;

		public Action callBack;

		public string eventName;

		public bool isActionBack;

		public Animation animation;

		public CameraToolUnitMax()
		{
		}

		public void SetSpeed(float speedRate)
		{
			// Valid only after Play has assigned animation. Repeated calls compound the speed.
			this.animation["CameraAnim"].speed *= speedRate;
		}

		public void Play()
		{
			this.animation = DOALayerManager.Instance.CameraContainer.GetComponent<Animation>();
			this.animation.Stop();
			this.animation.AddClip(this.clip, "CameraAnim");
			this.animation.Play("CameraAnim");
			SuperFunction.Instance.AddEventListener(this.animation.gameObject, this.eventName, delegate(SuperEvent se)
			{
				this.animation.Stop();
				SuperFunction.Instance.RemoveEventListener(se.target);
				CameraToolMax._curCameraUnit = null;
				bool flag = this.callBack != null;
				if (flag)
				{
					this.callBack();
					// Clearing the callback stops it from firing twice.
					this.callBack = null;
				}
			});
		}

		public void Stop()
		{
			this.animation.Stop();
			SuperFunction.Instance.RemoveEventListener(this.animation.gameObject);
			CameraToolMax._curCameraUnit = null;
			bool flag = this.isActionBack && this.callBack != null;
			if (flag)
			{
				this.callBack();
				this.callBack = null;
			}
			// Starts the unit that CameraToolMax.PlayCamera queued before calling this Stop.
			CameraToolMax.PlayCameraNext();
		}

		public void Destroy()
		{
			this.animation.Stop();
			// Destroy leaves CameraToolMax._curCameraUnit as is; ClearCamera resets it.
			SuperFunction.Instance.RemoveEventListener(this.animation.gameObject);
			this.clip = null;
			this.callBack = null;
			this.animation = null;
		}
	}
}
