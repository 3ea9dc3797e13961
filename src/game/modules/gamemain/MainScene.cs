/*
 * Loads the main scene model from MainGamePool and places it under the main UI layer. Init stores
 * a callback and requests the scene for MainGameManager.CurrentMainSceneId. When the pool returns
 * the model, SetUpMainScene applies the nine-value transform from the static config and then the
 * callback runs. SetMainCamera restores the camera from table values kept in thousandths. The
 * auto-change path keeps a newly loaded scene only while the game is running and otherwise returns
 * it to the pool.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;

namespace game.modules.gamemain
{
	public class MainScene
	{
		private Action _loadSceneCallBack;
		
		public MainScene()
		{
		}

		public void Init(Action callBack)
		{  
			this._loadSceneCallBack = callBack;
			MainGamePool.Instance.GetMainScene(MainGameManager.CurrentMainSceneId, LoadSceneOk);
		}

		public void Update(float deltaTime)
		{
		}

		public void ChangeScene()
		{
			
		}

		private void LoadSceneOk(GameObject go)
		{
			this.SetUpMainScene(go);

			// The callback may be null; loading then only places the scene.
			if(_loadSceneCallBack != null)
				_loadSceneCallBack();
		}

		public void DestroyFristEffect()
		{
		}

		public void SetMainCamera()
		{
			if (Camera.main != null)
			{
				CameraTool.PlayCameraStop();
				var camera = Camera.main;
				// Values are stored as thousandths: 0–2 position, 3–5 Euler angles, 9 field of
				// view, so 60000 becomes 60 degrees.
				var cameraparam = StaticData.GetData<CommonObj>(1).main_camera;
				camera.transform.position = new Vector3(cameraparam[0] / 1000f,cameraparam[1] / 1000f,cameraparam[2] / 1000f);
				camera.transform.eulerAngles = new Vector3(cameraparam[3] / 1000f,cameraparam[4] / 1000f,cameraparam[5] / 1000f);
				CameraTool.SetCameraFieldOfView(camera,cameraparam[9] / 1000f);
				camera.farClipPlane = 1250;
			}
		}
		
		public void OpenSceneChange()
		{
		}
		
		public void Destroy()
		{  
			MainGamePool.Instance.RecircleScene();
		}

		#region private

		private void SetUpMainScene(GameObject _mainScene)
		{
			var mainSceneObj = StaticConfig.GetMainSceneObj;

			// position and eulerAngles below are set in world space, so only localScale depends on
			// MainLayer's transform.
			_mainScene.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);

			// main_posInfo holds nine numbers: position 0–2, rotation 3–5, scale 6–8, used as they
			// are with no division.
			_mainScene.transform.position = new Vector3(mainSceneObj.main_posInfo[0], mainSceneObj.main_posInfo[1], mainSceneObj.main_posInfo[2]);
			_mainScene.transform.eulerAngles = new Vector3(mainSceneObj.main_posInfo[3], mainSceneObj.main_posInfo[4], mainSceneObj.main_posInfo[5]);
			_mainScene.transform.localScale = new Vector3(mainSceneObj.main_posInfo[6], mainSceneObj.main_posInfo[7], mainSceneObj.main_posInfo[8]);
		}

		private void AutoChangeSceneTo(int sceneId)
		{
			MainGamePool.Instance.GetMainScene(sceneId, LoadSceneOverOnSceneAutoChange);
		}
		
		private void LoadSceneOverOnSceneAutoChange(GameObject go)
		{
			// A scene that finishes loading after the game has left Running is recycled instead of
			// shown.
			if(ModuleVoAssemble.GameMain.State == Main.RunState.Running)
			{
				this.SetUpMainScene(go);

				SetMainCamera();
				// All shadows are hidden first, then only shadow 0 is enabled again.
				MainGamePool.Instance.HideAllShadow();
				MainGamePool.Instance.SetShadowEnable(0, true);
			}
			else
			{
				MainGamePool.Instance.RecircleScene();
			}
		}

		#endregion
	}
}
