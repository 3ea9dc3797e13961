/*
 * A second camera-clip queue with the same one-at-a-time handover as CameraTool. It drives
 * CameraToolUnitMax units, which animate the layer manager's camera container rather than the main
 * camera. Its static current and next units are separate from CameraTool's, so clips in the two
 * queues do not stop or queue behind each other. A new request stops the current unit, and that
 * unit's Stop calls PlayCameraNext to start the queued one.
 */
using AssemblyCSharp;
using jalvonia.game.common.manager;
using game.common.data;
using game.common.tools;
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class CameraToolMax
	{
		/// <summary>
		/// The unit waiting to start after the current unit is stopped.
		/// </summary>
		public static CameraToolUnitMax NextCameraToolUnit;
		/// <summary>
		/// The unit that is playing, or null when idle. CameraToolUnitMax clears it when it stops
		/// or when its end event fires.
		/// </summary>
		public static CameraToolUnitMax _curCameraUnit;

		public CameraToolMax()
		{
		}

		public static void PlayCamera(CameraToolUnitMax unit)
		{
			// A request that arrives while a handover is in progress (current cleared, next not
			// yet started) is ignored.
			bool handoverPending = CameraToolMax._curCameraUnit == null && CameraToolMax.NextCameraToolUnit != null;
			if (!handoverPending)
			{
				bool idle = CameraToolMax._curCameraUnit == null;
				if (idle)
				{
					CameraToolMax._curCameraUnit = unit;
					unit.Play();
				}
				else
				{
					// The current unit's Stop calls PlayCameraNext synchronously, so the queued
					// unit starts within this call.
					CameraToolMax.NextCameraToolUnit = unit;
					CameraToolMax._curCameraUnit.Stop();
				}
			}
		}

		public static void PlayCameraNext()
		{
			bool hasNext = CameraToolMax.NextCameraToolUnit != null;
			if (hasNext)
			{
				CameraToolUnitMax nextCameraToolUnit = CameraToolMax.NextCameraToolUnit;
				// The field is cleared first so that PlayCamera does not mistake this for a
				// pending handover.
				CameraToolMax.NextCameraToolUnit = null;
				CameraToolMax.PlayCamera(nextCameraToolUnit);
			}
		}

		public static void PlayCameraStop()
		{
			bool isPlaying = CameraToolMax._curCameraUnit != null;
			if (isPlaying)
			{
				CameraToolMax._curCameraUnit.Stop();
			}
		}

		public static void ClearCamera()
		{
			// Drops the queued unit and destroys the current one without firing callbacks.
			CameraToolMax.NextCameraToolUnit = null;
			bool isPlaying = CameraToolMax._curCameraUnit != null;
			if (isPlaying)
			{
				CameraToolMax._curCameraUnit.Destroy();
				CameraToolMax._curCameraUnit = null;
			}
		}

		public static void PlayPoseCameraAnimation(AnimationClip clip, Action poseCameraStopCallBack, bool isback = false)
		{
			CameraToolUnitMax cameraToolUnitMax = new CameraToolUnitMax();
			cameraToolUnitMax.clip = clip;
			cameraToolUnitMax.callBack = poseCameraStopCallBack;
			cameraToolUnitMax.eventName = "pose_camera_stop";
			cameraToolUnitMax.isActionBack = isback;
			CameraToolMax.PlayCamera(cameraToolUnitMax);
		}

		public static void PlaySkillCameraAnimation(AnimationClip clip)
		{
			CameraToolUnitMax cameraToolUnitMax = new CameraToolUnitMax();
			cameraToolUnitMax.clip = clip;
			cameraToolUnitMax.eventName = "skill_camera_stop";
			// With no callback set, isActionBack has nothing to run here.
			cameraToolUnitMax.isActionBack = true;
			CameraToolMax.PlayCamera(cameraToolUnitMax);
		}
	}
}
