/*
 * Plays a single animation clip on the main camera's Animation component under the name
 * "CameraAnim", for CameraTool's queue. Play starts the clip and waits for the unit's eventName on
 * the camera's GameObject. When that event fires, it stops the clip, clears
 * CameraTool._curCameraUnit and runs the callback once. Stop ends the clip early, runs the
 * callback only if isActionBack is set, and then starts CameraTool's queued unit. Destroy tears
 * the unit down without callbacks.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using System;
using UnityEngine;
using game.modules.battle;

namespace game.common.tools
{
	public class CameraToolUnit
	{
		public AnimationClip clip;

		public Action callBack;

		public string eventName;

		public bool isActionBack;

		public Animation animation;

		public CameraToolUnit()
		{
		}

		public void SetSpeed(float speedRate)
		{
			// The animation field is only assigned in Play, so this works only after Play.
			// Repeated calls multiply the speed again.
			this.animation["CameraAnim"].speed *= speedRate;
		}

		public void Play()
		{
			this.animation = Camera.main.gameObject.GetComponent<Animation>();
			this.animation.Stop();
			this.animation.AddClip(this.clip, "CameraAnim");
			this.animation.Play("CameraAnim");
			SuperFunction.Instance.AddEventListener(Camera.main.gameObject, this.eventName, delegate(SuperEvent se)
			{
				this.animation.Stop();
				SuperFunction.Instance.RemoveEventListener(se.target);
				CameraTool._curCameraUnit = null;
				bool flag = this.callBack != null;
				if (flag)
				{
					this.callBack();
					// The callback is cleared after running, so it fires at most once.
					this.callBack = null;
				}
			});
		}

		public void Stop()
		{
			this.animation.Stop();
			SuperFunction.Instance.RemoveEventListener(this.animation.gameObject);
			CameraTool._curCameraUnit = null;
			bool flag = this.isActionBack && this.callBack != null;
			if (flag)
			{
				this.callBack();
				this.callBack = null;
			}
			// This call is what makes CameraTool.PlayCamera's handover start the queued unit.
			CameraTool.PlayCameraNext();
		}

		public void Destroy()
		{
			this.animation.Stop();
			// Destroy leaves CameraTool._curCameraUnit alone; ClearCamera resets it.
			SuperFunction.Instance.RemoveEventListener(this.animation.gameObject);
			this.clip = null;
			this.callBack = null;
			this.animation = null;
		}
	}
}
