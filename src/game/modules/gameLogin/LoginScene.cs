/*
 * Keeps the login scene object so Destroy can remove it, and places the main camera from the
 * main_camera config array.
 */
using UnityEngine;
using AssemblyCSharp;
using game.common.ui;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.ui;
namespace game.modules.gameLogin
{
    public class LoginScene
    {
        private GameObject _loginScene;
        System.Action _loadOkCallBack;
        public LoginScene()
        {

        }
        public void Init(System.Action callBack)
        {
            _loadOkCallBack = callBack;
        }
        void LoadSceneOk(GameObject go)
        {
            _loginScene = go;
            
        }

        void SetLoginCamera()
        {
            if (Camera.main != null)
            {
                int[] main_cameras = StaticData.GetData<CommonObj>(1).main_camera;

                // Config entries are thousandths: entries 0 to 2 are the position, 3 to 5 the
                // Euler angles and 9 the field of view, so 1500 becomes 1.5.
                Camera.main.transform.position = new Vector3(main_cameras[0] / 1000f, main_cameras[1] / 1000f, main_cameras[2] / 1000f);
                Camera.main.transform.eulerAngles = new Vector3(main_cameras[3] / 1000f, main_cameras[4] / 1000f, main_cameras[5] / 1000f);
                CameraTool.SetCameraFieldOfView(Camera.main, main_cameras[9] / 1000f);
            }
        }
        public void Destroy()
        {
            GameObject.Destroy(_loginScene);
            // The reference is cleared so a later Destroy does not act on the removed object.
            _loginScene = null;
        }
    }
}
