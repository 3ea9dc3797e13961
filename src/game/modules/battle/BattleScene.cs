/*
 * Builds and drives the 3D battle environment. Init loads the level's map prefab, scales it,
 * parents it under the main layer and caches its global light, and SetPlace then positions the map
 * and reapplies the battle camera. ChangeScene swaps between that map and a separate skill skybox
 * scene by shifting both along y by a fixed offset rather than deactivating either. The camera
 * methods all act on Camera.main and run their motion through SuperTween, labelling every tween
 * "Battle_tag". Init must run before the other members, and Destroy tears down the drag component
 * and both scene objects.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.scene;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using game.modules.performance;
using game.modules.rollcamera;
using UnityEngine;
using AssemblyCSharp;

namespace game.modules.battle
{
	public class BattleScene
	{
		public GameObject SceneGo
		{
			get
			{
				return this._sceneGo;
			}
		}

		public void Init()
		{
			int scene_id = BattleManager.Instance.battlePanelModel.levelObj.scene_id;
			this._sceneObj = StaticData.GetData<SceneObj>(scene_id);
			this._sceneGo = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + this._sceneObj.scene_path + ".prefab", null, true);
			// A configured scale of 0 counts as unset and falls back to 1, so scene_model_scale 0
			// keeps the prefab's authored size, while 1.5 enlarges it uniformly by 1.5.
			this._sceneGo.transform.localScale = Vector3.one * ((BattleManager.Instance.battlePanelModel.levelObj.scene_model_scale == 0f) ? 1f : BattleManager.Instance.battlePanelModel.levelObj.scene_model_scale);
			this._sceneGo.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
			this._scene = this._sceneGo.GetComponent<Scene>();
			// The map prefab must contain a child named "GlobalLight" with a Light on it;
			// SetPlace, ShowRoleLight and ChangeScene all act on this cached light.
			this.SceneLight = PublicTools.FindChild(this._sceneGo, "GlobalLight").GetComponent<Light>();
			// Shadows are hard unless the performance setting has them closed, in which case they
			// are off.
			this.SceneLight.shadows = ((DOAPerformance.Instance.Shadow != DOAPerformance.ShadowType.close) ? LightShadows.Hard : LightShadows.None);
			this.SceneLightRot = this.SceneLight.gameObject.transform.eulerAngles;
		}

		/// <summary>
		/// Shows the skill scene when isShow is true and hides it otherwise. The scene that is not
		/// in use is parked 10000 units up along y via _doubleSill: with the map at y 0, showing
		/// moves it to 10000 and hiding brings it back to 0. Calls must alternate between show and
		/// hide, or the offsets accumulate.
		/// </summary>
		public void ChangeScene(bool isShow, int value)
		{
			if (isShow)
			{
				// The skill scene is loaded only once and then kept. The starting rotations of its
				// two lights are saved in _rot1 and _rot2 so that later calls can restore or flip
				// them.
				if (this._doubleSkillSceneObject == null)
				{
					this._doubleSkillSceneObject = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_KILL_Skybox_new.prefab", null, true);
					this._doubleSkillSceneObject.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
					this._doubleSkillScene = this._doubleSkillSceneObject.GetComponent<Scene>();
					this._doubleSkillSceneLight = PublicTools.FindChild(this._doubleSkillSceneObject, "GlobaLight").GetComponent<Light>();
					this._rot1 = this._doubleSkillSceneLight.transform.eulerAngles;
					this._doubleSkillSceneLight1 = PublicTools.FindChild(this._doubleSkillSceneObject, "GlobaLight_1").GetComponent<Light>();
					this._rot2 = this._doubleSkillSceneLight1.transform.eulerAngles;
				}
				else
				{
					// The last hide left the skill scene raised by the offset, so lowering it by
					// the same amount returns it to where it was loaded.
					this._doubleSkillSceneObject.transform.position -= this._doubleSill;
				}
				this._doubleSkillScene.ResetSceneSetting();
				this._sceneGo.transform.position += this._doubleSill;
				this.SceneLight.enabled = false;
				this._doubleSkillSceneLight.enabled = true;
				this._doubleSkillSceneLight1.enabled = true;
				// A value of 6 or more keeps the lights' saved rotations. Below 6, both lights are
				// turned 180 degrees about y by adding _rot3, so a saved (50, 30, 0) becomes (50,
				// 210, 0).
				if (value >= 6)
				{
					this._doubleSkillSceneLight.transform.eulerAngles = this._rot1;
					this._doubleSkillSceneLight1.transform.eulerAngles = this._rot2;
					return;
				}
				this._doubleSkillSceneLight.transform.eulerAngles = this._rot1 + this._rot3;
				this._doubleSkillSceneLight1.transform.eulerAngles = this._rot2 + this._rot3;
			}
			else
			{
				this._doubleSkillSceneObject.transform.position += this._doubleSill;
				this._sceneGo.transform.position -= this._doubleSill;
				this._scene.ResetSceneSetting();
				this.SceneLight.enabled = true;
				this._doubleSkillSceneLight.enabled = false;
				this._doubleSkillSceneLight1.enabled = false;
			}
		}

		/// <summary>
		/// Ladder battles hand the camera to a looping animation clip. Every other battle type uses
		/// a draggable camera. On the first call it is placed at a fixed pose, a RollCamDrag is
		/// added to the camera panel, and its state is saved right after setup. Later calls recover
		/// that saved state. The field of view is set to 40 in this branch only.
		/// </summary>
		public void SetBattleSceneCamera()
		{
			AnimationClip animationClip = null;
			if (BattleManager.Instance.BattleType == EBattleType.Ladder)
			{
				animationClip = AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/dwa_loop_camera.anim", null);
				CameraTool.PlayCameraAnimation(animationClip, null);
			}
			else
			{
				if (this.CameraCamDrag == null)
				{
					CameraTool.ClearCamera();
                    Camera.main.transform.position = new Vector3(-6.794725f, 3.433771f, -6.152021f);
                    Camera.main.transform.eulerAngles = new Vector3(14.87014f, 47.84195f, 0f);
                    this.CameraCamDrag = BattleManager.Instance.battleView.GetCamaraPanel().AddComponent<RollCamDrag>();
					this.CameraCamDrag.Init();
					this.CameraCamDrag._rc.Init(-180f, 180f, 20f, 80f, new Vector3(0f, 1f, 0f), 0.005f);
					this.CameraCamDrag._rc.SaveLastState();
				}
				else
				{
					this.CameraCamDrag._rc.RecoverLastState();
				}
				CameraTool.SetCameraFieldOfView(Camera.main, 40f);
			}
		}

		/// <summary>
		/// The drag panel's visibility and SuperRaycast.NoneCheckUi are switched together from the
		/// same flag.
		/// </summary>
		public void OpenOrCloseCameraDrag(bool value)
		{
			BattleManager.Instance.battleView.GetCamaraPanel().SetActive(value);
			SuperRaycast.NoneCheckUi = value;
		}

		/// <summary>
		/// When present, show_role_info must hold at least four numbers: the light's local Euler x,
		/// y and z, then its intensity. An empty array leaves the light unchanged.
		/// </summary>
		public void ShowRoleLight()
		{
			if (this._sceneObj.show_role_info.Length > 0)
			{
				this.SceneLight.transform.localEulerAngles = new Vector3((float)this._sceneObj.show_role_info[0], (float)this._sceneObj.show_role_info[1], (float)this._sceneObj.show_role_info[2]);
				this.SceneLight.intensity = (float)this._sceneObj.show_role_info[3];
			}
		}

		/// <summary>
		/// Type 1, 2 or 3 selects the matching place array, laid out as x, y, z position then x, y,
		/// z Euler rotation. For example, a place_2 of {0, 0, 5, 0, 90, 0} puts the map at (0, 0,
		/// 5) turned 90 degrees about y. A non-empty derection_light_place array also sets the
		/// light's local rotation. The battle camera is reapplied last.
		/// </summary>
		public void SetPlace(int type)
		{
			float[] array = null;
			int num = type;
			if (num != 1)
			{
				if (num != 2)
				{
					if (num == 3)
					{
						array = this._sceneObj.place_3;
						if (this._sceneObj.derection_light_place3.Length > 0)
						{
							this.SceneLight.transform.localRotation = Quaternion.Euler(new Vector3((float)this._sceneObj.derection_light_place3[0], (float)this._sceneObj.derection_light_place3[1], (float)this._sceneObj.derection_light_place3[2]));
						}
					}
				}
				else
				{
					array = this._sceneObj.place_2;
					if (this._sceneObj.derection_light_place2.Length > 0)
					{
						this.SceneLight.transform.localRotation = Quaternion.Euler(new Vector3((float)this._sceneObj.derection_light_place2[0], (float)this._sceneObj.derection_light_place2[1], (float)this._sceneObj.derection_light_place2[2]));
					}
				}
			}
			else
			{
				array = this._sceneObj.place_1;
				if (this._sceneObj.derection_light_place1.Length > 0)
				{
					this.SceneLight.transform.localRotation = Quaternion.Euler(new Vector3((float)this._sceneObj.derection_light_place1[0], (float)this._sceneObj.derection_light_place1[1], (float)this._sceneObj.derection_light_place1[2]));
				}
			}
			this.pos.x = array[0];
			this.pos.y = array[1];
			this.pos.z = array[2];
			this.rot.x = array[3];
			this.rot.y = array[4];
			this.rot.z = array[5];
			this._sceneGo.transform.position = this.pos;
			this._sceneGo.transform.eulerAngles = this.rot;
			this.SetBattleSceneCamera();
		}

		/// <summary>
		/// Clears the camera and reparents Camera.main under the camera container without keeping
		/// its world pose, then plays the named clip from the Camera animation folder. An empty
		/// name does nothing.
		/// </summary>
		public void SetSkillCameraAnimaction(string name, BattleRole role, bool isFollow)
		{
			if (!string.IsNullOrEmpty(name))
			{
				CameraTool.ClearCamera();
				Camera.main.transform.SetParent(DOALayerManager.Instance.CameraContainer.transform, false);
				AnimationClip animationClip = AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/" + name + ".anim", null);
				CameraToolMax.PlaySkillCameraAnimation(animationClip);
			}
		}

		/// <summary>
		/// Moves the camera layer to the role's world position and rotation. The camera is then set
		/// 0.03 units back along the layer's local z, turned 180 degrees about y, with a 20 degree
		/// field of view. An empty name does nothing.
		/// </summary>
		public void SetSkillCamera(string name, BattleRole role, bool isFollow)
		{
			if (!string.IsNullOrEmpty(name))
			{
				DOALayerManager.Instance.CameraLayer.transform.position = role.gameObject.transform.position;
				DOALayerManager.Instance.CameraLayer.transform.eulerAngles = role.gameObject.transform.eulerAngles;
				Camera.main.transform.localPosition = new Vector3(0f, 0f, -0.03f);
				Camera.main.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
				Camera.main.fieldOfView = 20f;
			}
		}

		/// <summary>
		/// Undoes the skill camera. The camera returns under the root container and the camera
		/// layer goes back to the origin. A role at place index 6 or above is rescaled to OppScale
		/// times its model scale. The normal battle camera is then restored through BattleManager's
		/// scene.
		/// </summary>
		public void SkillCameraAnimationStop(BattleRole role)
		{
			Camera.main.transform.SetParent(DOALayerManager.Instance.RootContainerLayer.transform, false);
			DOALayerManager.Instance.CameraLayer.transform.position = Vector3.zero;
			DOALayerManager.Instance.CameraLayer.transform.eulerAngles = Vector3.zero;
			if (role.PlaceIndex >= 6)
			{
				role.SetScale(BattleManager.Instance.battleRoleController.OppScale * role.DataRole.ModelScale);
			}
			BattleManager.Instance.battleScene.SetBattleSceneCamera();
		}

		private void ReturnLightHandler(SuperEvent obj)
		{
		}

		private void ChangeLightHandler(SuperEvent obj)
		{
		}

		public void SetPoseCameraAnimation(string name, BattleRole role)
		{
			if (!string.IsNullOrEmpty(name))
			{
				AnimationClip animationClip = AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/" + name + ".anim", null);
				CameraToolMax.PlayPoseCameraAnimation(animationClip, null, false);
			}
		}

		/// <summary>
		/// Shakes the camera around the position it has at call time. A tween from 0 to 1 over time
		/// drives the updates. On every freq-th update (with freq 3, the 3rd, 6th and so on), the
		/// camera moves by a random offset in [-swing, swing], because -1 + 2 * Random.value spans
		/// -1 to 1.
		/// </summary>
		public void CameraTremble(float time, int direction, float swing, int freq)
		{
			if (Camera.main != null)
			{
				Vector3 pos = Camera.main.transform.position;
				int swingCnt = 0;
				Action<float> action = delegate(float value)
				{
					int num = swingCnt;
					swingCnt = num + 1;
					if (swingCnt % freq == 0)
					{
						// Direction 1 shakes y, 2 shakes x, 3 shakes z, and 4 shakes x and y
						// together; any other value leaves the camera still.
						switch (direction)
						{
						case 1:
							Camera.main.transform.position = new Vector3(pos.x, pos.y + swing * (-1f + 2f * UnityEngine.Random.value), pos.z);
							break;
						case 2:
							Camera.main.transform.position = new Vector3(pos.x + swing * (-1f + 2f * UnityEngine.Random.value), pos.y, pos.z);
							break;
						case 3:
							Camera.main.transform.position = new Vector3(pos.x, pos.y, pos.z + swing * (-1f + 2f * UnityEngine.Random.value));
							break;
						case 4:
							Camera.main.transform.position = new Vector3(pos.x + swing * (-1f + 2f * UnityEngine.Random.value), pos.y + swing * (-1f + 2f * UnityEngine.Random.value), pos.z);
							break;
						}
					}
				};
				Action backCall = delegate()
				{
					// On completion the camera snaps back to the saved starting position.
					Camera.main.transform.position = pos;
				};
				int tag = SuperTween.Instance.To(0f, 1f, time, action, backCall);
				SuperTween.Instance.SetTag(tag, "Battle_tag");
			}
		}

		/// <summary>
		/// Reads camera preset cameraId from CommonObj 1 as integers scaled by 1000, so a stored
		/// 1500 becomes 1.5. Entries 0–2 give the position and entry 9 the field of view. Entries
		/// 3–5 give a point that MathTool.getMinRoate combines with the current Euler angles to
		/// produce the target rotation. The five-argument overload then runs with no callback.
		/// </summary>
		public void CameraMoveRotation(float time, int cameraId)
		{
			int[] cameraByIndex = StaticData.GetData<CommonObj>(1).getCameraByIndex(cameraId);
			Vector3 pos = new Vector3((float)cameraByIndex[0] / 1f, (float)cameraByIndex[1] / 1f, (float)cameraByIndex[2] / 1f);
			Vector3 centerPos = new Vector3((float)cameraByIndex[3] / 1f, (float)cameraByIndex[4] / 1f, (float)cameraByIndex[5] / 1f);
			Vector3 lookAtTransform = MathTool.getMinRoate(Camera.main.transform.eulerAngles, centerPos / 1000f);
			this.CameraMoveRotation(time, pos / 1000f, lookAtTransform, (float)cameraByIndex[9] / 1000f, null);
		}

		/// <summary>
		/// Same preset lookup as the two-argument overload, but backCall is passed on and runs when
		/// the position tween completes.
		/// </summary>
		public void CameraMoveRotation(float time, int cameraId, Action backCall)
		{
			int[] cameraByIndex = StaticData.GetData<CommonObj>(1).getCameraByIndex(cameraId);
			Vector3 pos = new Vector3((float)cameraByIndex[0] / 1f, (float)cameraByIndex[1] / 1f, (float)cameraByIndex[2] / 1f);
			Vector3 centerPos = new Vector3((float)cameraByIndex[3] / 1f, (float)cameraByIndex[4] / 1f, (float)cameraByIndex[5] / 1f);
			Vector3 lookAtTransform = MathTool.getMinRoate(Camera.main.transform.eulerAngles, centerPos / 1000f);
			this.CameraMoveRotation(time, pos / 1000f, lookAtTransform, (float)cameraByIndex[9] / 1000f, backCall);
		}

		/// <summary>
		/// These tweens are not tracked by id, so this method removes no running move. On each step
		/// the camera follows the position tween and is re-aimed at the fixed world point
		/// lookAtTransform. The field of view tweens alongside over the same time.
		/// </summary>
		public void CameraMoveRotation(float time, Vector3 pos, Vector3 lookAtTransform, float field)
		{
			Action<Vector3> action = delegate(Vector3 v3)
			{
				Camera.main.transform.position = v3;
				Camera.main.transform.LookAt(lookAtTransform);
			};
			int tag = SuperTween.Instance.To(Camera.main.transform.position, pos, time, action, null);
			SuperTween.Instance.SetTag(tag, "Battle_tag");
			Action<float> action2 = delegate(float v)
			{
				CameraTool.SetCameraFieldOfView(Camera.main, v);
			};
			tag = SuperTween.Instance.To(Camera.main.fieldOfView, field, time, action2, null);
			SuperTween.Instance.SetTag(tag, "Battle_tag");
		}

		/// <summary>
		/// Same as the four-argument overload, except that backCall, if given, runs when the
		/// position tween completes.
		/// </summary>
		public void CameraMoveRotationLook(float time, Vector3 pos, Vector3 lookAtTransform, float field, Action backCall)
		{
			Action<Vector3> action = delegate(Vector3 v3)
			{
				Camera.main.transform.position = v3;
				Camera.main.transform.LookAt(lookAtTransform);
			};
			Action action2 = delegate()
			{
				if (backCall != null)
				{
					backCall();
				}
			};
			int tag = SuperTween.Instance.To(Camera.main.transform.position, pos, time, action, action2);
			SuperTween.Instance.SetTag(tag, "Battle_tag");
			Action<float> action3 = delegate(float v)
			{
				CameraTool.SetCameraFieldOfView(Camera.main, v);
			};
			tag = SuperTween.Instance.To(Camera.main.fieldOfView, field, time, action3, null);
			SuperTween.Instance.SetTag(tag, "Battle_tag");
		}

		/// <summary>
		/// Tweens position, Euler angles and field of view together over time. A nonzero id1 marks
		/// a move still in progress, and all three of its tweens are removed before the new ones
		/// start. Only the position tween carries the completion callback, which clears the ids and
		/// then calls backCall. A time of 0 only logs an error; the tweens still start.
		/// </summary>
		public void CameraMoveRotation(float time, Vector3 pos, Vector3 rot, float field, Action backCall)
		{
			if (time == 0f)
			{
				SuperDebug.LogError("CameraMoveRotation调用这个方法的时候不能传时间为0的参数");
			}
			if (this.id1 > 0)
			{
				SuperTween.Instance.Remove(this.id1);
				SuperTween.Instance.Remove(this.id2);
				SuperTween.Instance.Remove(this.id3);
				this.id1 = 0;
				this.id2 = 0;
				this.id3 = 0;
			}
			Action backCall2 = delegate()
			{
				this.id1 = 0;
				this.id2 = 0;
				this.id3 = 0;
				if (backCall != null)
				{
					backCall();
				}
			};
			Action<Vector3> action = delegate(Vector3 v3)
			{
				Camera.main.transform.position = v3;
			};
			this.id1 = SuperTween.Instance.To(Camera.main.transform.position, pos, time, action, backCall2);
			SuperTween.Instance.SetTag(this.id1, "Battle_tag");
			Action<Vector3> action2 = delegate(Vector3 v3)
			{
				Camera.main.transform.eulerAngles = v3;
			};
			this.id2 = SuperTween.Instance.To(Camera.main.transform.eulerAngles, rot, time, action2, null);
			SuperTween.Instance.SetTag(this.id2, "Battle_tag");
			Action<float> action3 = delegate(float v)
			{
				CameraTool.SetCameraFieldOfView(Camera.main, v);
			};
			this.id3 = SuperTween.Instance.To(Camera.main.fieldOfView, field, time, action3, null);
			SuperTween.Instance.SetTag(this.id3, "Battle_tag");
		}

		/// <summary>
		/// Hides the drag panel, destroys the RollCamDrag component, then destroys the skill scene
		/// and the map. The GameObject tests use Unity's bool conversion, which is false for a
		/// destroyed object as well as for null.
		/// </summary>
		public void Destroy()
		{
			this.OpenOrCloseCameraDrag(false);
			if (this.CameraCamDrag != null)
			{
				this.CameraCamDrag.Destroy();
				UnityEngine.Object.Destroy(this.CameraCamDrag);
				this.CameraCamDrag = null;
			}
			if (this._doubleSkillScene != null)
			{
				this._doubleSkillScene = null;
			}
			if (this._doubleSkillSceneObject)
			{
				UnityEngine.Object.Destroy(this._doubleSkillSceneObject);
				this._doubleSkillSceneObject = null;
			}
			if (this._sceneGo)
			{
				this._scene = null;
				UnityEngine.Object.Destroy(this._sceneGo);
				this._sceneGo = null;
			}
		}

		public const string MAP_LIGHT_NAME = "GlobalLight";

		public const string SKILL_SCENE = "P_Map_Main_KILL_Skybox_new";

		/// <summary>
		/// Root of the map instance. SetPlace and ChangeScene move it, and Destroy destroys it.
		/// </summary>
		private GameObject _sceneGo;

		private Scene _scene;

		private SceneObj _sceneObj;

		public Light SceneLight;

		public Vector3 SceneLightRot;

		private GameObject _doubleSkillSceneObject;

		private Light _doubleSkillSceneLight;

		private Light _doubleSkillSceneLight1;

		private Scene _doubleSkillScene;

		/// <summary>
		/// _rot1 and _rot2 hold the skill lights' starting world Euler angles, the base for both
		/// orientations ChangeScene applies.
		/// </summary>
		private Vector3 _rot1;

		private Vector3 _rot2;

		public RollCamDrag CameraCamDrag;

		/// <summary>
		/// Tween ids of the running five-argument CameraMoveRotation, kept so a new call can remove
		/// them; zero means none is running.
		/// </summary>
		private int id1;

		private int id2;

		private int id3;

		/// <summary>
		/// pos and rot are reused by SetPlace, which overwrites every component before use.
		/// </summary>
		private Vector3 pos = Vector3.zero;

		private Vector3 rot = Vector3.zero;

		/// <summary>
		/// Vertical offset that parks the unused scene 10000 units up along y.
		/// </summary>
		private Vector3 _doubleSill = new Vector3(0f, 10000f, 0f);

		/// <summary>
		/// Added to the skill lights' rotations to turn them 180 degrees about y when ChangeScene
		/// gets a value below 6.
		/// </summary>
		private Vector3 _rot3 = new Vector3(0f, 180f, 0f);
	}
}
