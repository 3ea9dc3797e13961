using lib.fit;
using UnityEngine;

namespace canvasfit
{
    public class CanvasFit : MonoBehaviour
    {

        // Use this for initialization
        private void Awake()
        {
            this.InitAllChildren();
            // Needs a CanvasScaler on the same object as the Canvas. Running in Awake comes before
            // every Start.
            ScreenFit.Instance.FitCanvas(GetComponent<Canvas>());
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
