/*
 * Three components that adjust UI layout once in Awake. UIBgAutoFit and UIScaleFit pass their
 * transform to ScreenFit.Instance. UIEarFit moves its RectTransform sideways by earOffset on the
 * iPhone models it lists, so content clears the notch.
 */
using lib.fit;
using UnityEngine;

namespace utils
{
    /// <summary>
    /// UI背景需要适配宽屏多余的部分需要隐藏，但不能裁剪成菱形
    /// </summary>
    public class UIBgAutoFit : MonoBehaviour
    {

        /// <summary>
        /// The transform is cast to RectTransform, which is non-null only on UI objects.
        /// </summary>
        private void Awake()
        {
            ScreenFit.Instance.FitUIBg(transform as RectTransform);
        }

        void Start()
        {
        }

        void Update()
        {
        
        }
    }

    public class UIEarFit : MonoBehaviour
    {
        /// <summary>
        /// In anchoredPosition units, meaning the parent rect's space.
        /// </summary>
        [SerializeField]
        private float earOffset = 37;

        [SerializeField]
        private EarDirection _dircetion = EarDirection.left;

        void Awake()
        {
            string deviceName = SystemInfo.deviceModel;
            // Substring checks on SystemInfo.deviceModel; any other device keeps its layout
            // unchanged.
            if (
                deviceName.Contains("iPhone10,3") ||    //iPhone X global version
                deviceName.Contains("iPhone10,6") ||    //iPhone X  GSM/TD-SCDMA version
                deviceName.Contains("iPhone11,2") ||    //iPhone Xs
                deviceName.Contains("iPhone11,8") ||    //iPhone Xr
                deviceName.Contains("iPhone11,6")       //iPhone Xs Max
                )
            {
                RectTransform rectTransform = transform as RectTransform;
                // Objects without a RectTransform are left alone.
                if (rectTransform != null)
                {
                    float x = 0;
                    if (_dircetion == EarDirection.left)
                    {
                        // With the default of 37, an anchored x of 0 becomes 37 for left and -37
                        // for right; y is kept.
                        x = rectTransform.anchoredPosition.x + earOffset;
                    }
                    else if (_dircetion == EarDirection.right)
                    {
                        x = rectTransform.anchoredPosition.x - earOffset;

                    }
                    rectTransform.anchoredPosition = new Vector2(x, rectTransform.anchoredPosition.y);
                }
            }
        }

        void Start()
        {
        }

        void Update()
        {

        }
    }

    public class UIScaleFit : MonoBehaviour
    {

        private void Awake()
        {
            // Unlike FitUIBg, this takes the plain Transform.
            ScreenFit.Instance.FitUIScale(transform);
        }

        void Start()
        {
        }

        void Update()
        {

        }
    }
}
