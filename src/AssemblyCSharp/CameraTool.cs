/*
 * Plays camera animation clips on the main camera one at a time, and tweens a camera's position,
 * rotation and field of view. The shared state is static. _curCameraUnit holds the unit that is
 * playing. NextCameraToolUnit holds the unit waiting to start. id1–id3 hold the handles of the
 * latest move tween. PlayCamera hands a new unit over by stopping the current one; the unit's Stop
 * then calls PlayCameraNext, which starts the waiting unit. The hero and boss helpers place the
 * camera layer at a root transform, play a pose clip, and reparent the main camera under that
 * layer.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using game.common.data;
using game.common.tools;
using System;
using UnityEngine;
using lib.fit;

namespace AssemblyCSharp
{
	public class CameraTool
	{
		/// <summary>
		/// The unit that starts once the current one has stopped. PlayCameraNext reads it and
		/// clears it.
		/// </summary>
		public static CameraToolUnit NextCameraToolUnit;
		/// <summary>
		/// The unit whose clip is playing on the main camera, or null when idle. Units clear this
		/// themselves when they stop or when their end event fires.
		/// </summary>
		public static CameraToolUnit _curCameraUnit;
		/// <summary>
		/// Tween handles for the position (id1), euler angle (id2) and field-of-view (id3) tweens
		/// of the last six-argument CameraMoveRotation. id1 &gt; 0 is read as "a move is running".
		/// </summary>
		private static int id1;
		private static int id2;
		private static int id3;

		public CameraTool()
		{
		}

		public static void PlayCamera(CameraToolUnit unit)
		{
			// With no current unit but a queued one, a handover is already under way (for example
			// a request made from a stopped unit's callback), so this request is dropped.
			bool handoverPending = CameraTool._curCameraUnit == null && CameraTool.NextCameraToolUnit != null;
			if (!handoverPending)
			{
				bool idle = CameraTool._curCameraUnit == null;
				if (idle)
				{
					CameraTool._curCameraUnit = unit;
					unit.Play();
				}
				else
				{
					// Stop runs synchronously: it clears _curCameraUnit and then calls
					// PlayCameraNext, so the queued unit starts before this call returns.
					CameraTool.NextCameraToolUnit = unit;
					CameraTool._curCameraUnit.Stop();
				}
			}
		}

		public static void PlayCameraNext()
		{
			bool hasNext = CameraTool.NextCameraToolUnit != null;
			if (hasNext)
			{
				CameraToolUnit nextCameraToolUnit = CameraTool.NextCameraToolUnit;
				// The field is cleared before the replay so that PlayCamera does not treat the
				// replay as a pending handover and drop it.
				CameraTool.NextCameraToolUnit = null;
				CameraTool.PlayCamera(nextCameraToolUnit);
			}
		}

		public static void PlayCameraStop()
		{
			bool isPlaying = CameraTool._curCameraUnit != null;
			if (isPlaying)
			{
				CameraTool._curCameraUnit.Stop();
			}
		}

		/// <summary>
		/// Unlike PlayCameraStop, this discards the queued unit and tears down the current one
		/// without running callbacks or starting anything next.
		/// </summary>
		public static void ClearCamera()
		{
			CameraTool.NextCameraToolUnit = null;
			bool isPlaying = CameraTool._curCameraUnit != null;
			if (isPlaying)
			{
				CameraTool._curCameraUnit.Destroy();
				CameraTool._curCameraUnit = null;
			}
		}

		public static void PlayCameraAnimation(AnimationClip clip, Action stopCallback = null)
		{
			CameraToolUnit cameraToolUnit = new CameraToolUnit();
			cameraToolUnit.clip = clip;
			cameraToolUnit.callBack = stopCallback;
			// The unit finishes when the main camera's GameObject raises this event. The stop
			// callback then runs.
			cameraToolUnit.eventName = "stop";
			CameraTool.PlayCamera(cameraToolUnit);
		}

		public static void PlayPoseCameraAnimation(AnimationClip clip, Action poseCameraStopCallBack, bool isback = false)
		{
			CameraToolUnit cameraToolUnit = new CameraToolUnit();
			cameraToolUnit.clip = clip;
			cameraToolUnit.callBack = poseCameraStopCallBack;
			cameraToolUnit.eventName = "pose_camera_stop";
			// With isback true the callback also runs when the clip is cut short by Stop, not only
			// at its end event.
			cameraToolUnit.isActionBack = isback;
			CameraTool.PlayCamera(cameraToolUnit);
		}

		public static void PlaySkillCameraAnimation(AnimationClip clip)
		{
			CameraToolUnit cameraToolUnit = new CameraToolUnit();
			cameraToolUnit.clip = clip;
			cameraToolUnit.eventName = "skill_camera_stop";
			cameraToolUnit.isActionBack = true;
			CameraTool.PlayCamera(cameraToolUnit);
		}

		public static void CommonFinishHeroCamera(Transform root, string clipName, Action startAction, Action stopAction, Action endAction = null)
		{
			// The scale is reset so that the camera, parented under a layer aligned to this root,
			// follows the clip without scaling.
			root.localScale = Vector3.one;
			Action<SuperEvent> onChildCallBack = delegate(SuperEvent se)
			{
				bool stopFlag = stopAction != null;
				if (stopFlag)
				{
					stopAction();
				}
			};
			bool hasStartAction = startAction != null;
			if (hasStartAction)
			{
				startAction();
			}
			// The layer takes the root's world position and rotation, so the clip's camera motion
			// plays relative to the root.
			DOALayerManager.Instance.CameraLayer.transform.position = root.position;
			DOALayerManager.Instance.CameraLayer.transform.eulerAngles = root.eulerAngles;
			AnimationClip clip = AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/" + clipName + ".anim", null);
			// isback is false, so endAction runs only when the clip raises "pose_camera_stop", not
			// when another clip replaces it. That same path removes the "stop" listener added
			// below.
			CameraTool.PlayPoseCameraAnimation(clip, delegate
			{
				SuperFunction.Instance.RemoveEventListener(Camera.main.gameObject, "stop");
				bool hasEndAction = endAction != null;
				if (hasEndAction)
				{
					endAction();
				}
			}, false);
			// stopAction is bound to the "stop" event on the camera, separately from the
			// end-of-clip callback.
			SuperFunction.Instance.AddEventListener(Camera.main.gameObject, "stop", onChildCallBack);
			// worldPositionStays is false, so the camera keeps its local coordinates, which now
			// count from the aligned layer.
			Camera.main.transform.SetParent(DOALayerManager.Instance.CameraLayer.transform, false);
		}

		public static void BossWainingHeroCamera(Transform root, Action endAction = null)
		{
			DOALayerManager.Instance.CameraLayer.transform.position = root.position;
			DOALayerManager.Instance.CameraLayer.transform.eulerAngles = root.eulerAngles;
			AnimationClip clip = AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/battle_boss_camera.anim", null);
			CameraTool.PlayPoseCameraAnimation(clip, delegate
			{
				SuperFunction.Instance.RemoveEventListener(Camera.main.gameObject, "stop");
				bool hasEndAction = endAction != null;
				if (hasEndAction)
				{
					endAction();
				}
			}, false);
			Camera.main.transform.SetParent(DOALayerManager.Instance.CameraLayer.transform, false);
		}

		public static void CameraMoveRotation(Camera camera, float time, int cameraId)
		{
			int[] cameraByIndex = StaticData.GetData<CommonObj>(1).getCameraByIndex(cameraId);
			// The config stores values in thousandths, so 1500 becomes 1.5. Elements 0–2 give the
			// position, 3–5 the target euler angles and 9 the field of view.
			Vector3 pos = new Vector3(cameraByIndex[0] / 1000f, cameraByIndex[1] / 1000f, cameraByIndex[2] / 1000f);
			Vector3 lookAtTransform = new Vector3(cameraByIndex[3] / 1000f, cameraByIndex[4] / 1000f, cameraByIndex[5] / 1000f);
			Vector3 minRotation = MathTool.getMinRoate(camera.transform.eulerAngles, lookAtTransform);
			CameraTool.CameraMoveRotation(camera, time, pos, minRotation, cameraByIndex[9] / 1000f, null);
		}

		public static void CameraMoveRotation(Camera camera, float time, int cameraId, Action backCall)
		{
			int[] cameraByIndex = StaticData.GetData<CommonObj>(1).getCameraByIndex(cameraId);
			Vector3 pos = new Vector3(cameraByIndex[0] / 1000f, cameraByIndex[1] / 1000f, cameraByIndex[2] / 1000f);
			Vector3 lookAtTransform = new Vector3(cameraByIndex[3] / 1000f, cameraByIndex[4] / 1000f, cameraByIndex[5] / 1000f);
			Vector3 minRotation = MathTool.getMinRoate(camera.transform.eulerAngles, lookAtTransform);
			CameraTool.CameraMoveRotation(camera, time, pos, minRotation, cameraByIndex[9] / 1000f, backCall);
		}

		public static void CameraMoveRotation(Camera camera, float time, Vector3 pos, Vector3 lookAtTransform, float field)
		{
			// For example, field 40 with ScreenRate 1.9 and DevelopRate 1.78 gives 40 × 1.9 / 1.78
			// ≈ 42.7.
			field = field * ScreenFit.ScreenRate / ScreenFit.DevelopRate;
			Action<Vector3> fun1 = delegate(Vector3 v3)
			{
				camera.transform.position = v3;
				// Here lookAtTransform is a world point. The camera re-aims at it on every
				// position step.
				camera.transform.LookAt(lookAtTransform);
			};
			// The start values come from Camera.main, while the writes go to the camera argument.
			// The returned ids are not kept in id1–id3.
			SuperTween.Instance.To(Camera.main.transform.position, pos, time, fun1, null);
			Action<float> fun2 = delegate(float v)
			{
				camera.fieldOfView = v;
			};
			SuperTween.Instance.To(Camera.main.fieldOfView, field, time, fun2, null);
		}

		public static void RemoveAllTween()
		{
			// Only id1 is checked, because all three handles are set and cleared together.
			bool moving = CameraTool.id1 > 0;
			if (moving)
			{
				SuperTween.Instance.Remove(CameraTool.id1);
				SuperTween.Instance.Remove(CameraTool.id2);
				SuperTween.Instance.Remove(CameraTool.id3);
				CameraTool.id1 = 0;
				CameraTool.id2 = 0;
				CameraTool.id3 = 0;
			}
		}

		public static void CameraMove(Camera camera, float time, Vector3 pos, Vector3 rot, float field, Action backCall)
		{
			Vector3 minRotation = MathTool.getMinRoate(camera.transform.eulerAngles, rot);
			CameraTool.CameraMoveRotation(camera, time, pos, minRotation, field, backCall);
		}

		public static void CameraMoveRotation(Camera camera, float time, Vector3 pos, Vector3 rot, float field, Action backCall)
		{
			// A move already in flight is cancelled first, so two moves never fight over the same
			// camera.
			bool moving = CameraTool.id1 > 0;
			if (moving)
			{
				SuperTween.Instance.Remove(CameraTool.id1);
				SuperTween.Instance.Remove(CameraTool.id2);
				SuperTween.Instance.Remove(CameraTool.id3);
				CameraTool.id1 = 0;
				CameraTool.id2 = 0;
				CameraTool.id3 = 0;
			}
			// Only the position tween carries this completion. All three tweens share the same
			// duration, and clearing the ids here marks the move as finished before backCall runs.
			Action callBack = delegate
			{
				CameraTool.id1 = 0;
				CameraTool.id2 = 0;
				CameraTool.id3 = 0;
				bool hasBackCall = backCall != null;
				if (hasBackCall)
				{
					backCall();
				}
			};
			Action<Vector3> fun1 = delegate(Vector3 v3)
			{
				camera.transform.position = v3;
			};
			CameraTool.id1 = SuperTween.Instance.To(camera.transform.position, pos, time, fun1, callBack);
			Action<Vector3> fun2 = delegate(Vector3 v3)
			{
				camera.transform.eulerAngles = v3;
			};
			CameraTool.id2 = SuperTween.Instance.To(camera.transform.eulerAngles, rot, time, fun2, null);
			Action<float> fun3 = delegate(float v)
			{
				// The tweened value passes through the screen-ratio correction, so field is the
				// unscaled target.
				CameraTool.SetCameraFieldOfView(camera, v);
			};
			CameraTool.id3 = SuperTween.Instance.To(camera.fieldOfView, field, time, fun3, null);
		}

		public static void SetCameraFieldOfView(Camera camera, float fovValue)
		{
			// For example, fov 40 with ScreenRate 1.9 and DevelopRate 1.78 gives 40 × 1.12 = 44.8.
			// When the two rates are equal, the value is unchanged.
			camera.fieldOfView = fovValue * (1f + ScreenFit.ScreenRate - ScreenFit.DevelopRate);
		}

		public static void SetCameraFieldOfViewReset(Camera camera, float fovValue)
		{
			// Writes the value as given, without the screen-ratio factor.
			camera.fieldOfView = fovValue;
		}
	}
}
