using lib.fit;
using UnityEngine;

namespace camerafit
{

    public class CameraFit : MonoBehaviour
    {

        // Use this for initialization
        private void Awake()
        {
            // Runs in Awake, so the camera is fitted before any Start of the loaded scene.
            this.InitAllChildren();
            ScreenFit.Instance.FitCamera(GetComponent<Camera>());
        }

        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }
    }

}
