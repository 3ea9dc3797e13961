/*
 * Compares the screen, read once when the class is first used, with a 1280x720 design size. The
 * ratio is used to enlarge backgrounds, rescale transforms, pick the CanvasScaler match axis and
 * scale effects. Most choices turn on whether ScreenRate (height over width) is at least
 * DevelopRate (720/1280 = 0.5625), i.e. whether the screen is as tall as 16:9 or taller.
 * setDesignContentScale lowers the render resolution for a quality tier and, on other aspects,
 * clears the colour buffer a few frames later.
 */
using System.Collections;
using Assets.Scripts.game.common.ui;
using game.modules.performance;

// 处理分辨率变化过程中的设备适配，UI适配

using UnityEngine;
using UnityEngine.UI;
using utils;

namespace lib.fit
{

    public class ScreenFit
    {
        /// <summary>
        /// Height chosen by the last setDesignContentScale call, before truncation to int; stays 0
        /// until the first call.
        /// </summary>
        public float CurrentScaleHeight = 0;

        /// <summary>
        /// Tier multipliers returned by CurrentScaleRate and applied in setDesignContentScale; a
        /// resolutionType of -1 means no tier is set.
        /// </summary>
        float highRate = 1;
        float middleRate = 0.9f;
        float lowRate = 0.8f;
        int resolutionType = -1;
        public const string IphoneXName1 = "iPhone10,3";
        public const string IphoneXName2 = "iPhone10,6";
		public const string IphoneXR = "iPhone11,8";
		public const string IphoneXS = "iPhone11,2";
		public const string IphoneXS_Max = "iPhone11,6";

        private static ScreenFit _instance = null;

        public static float DevelopWidth = 1280;

        public static float DevelopHeigh = 720;

        public static float DevelopRate = DevelopHeigh / DevelopWidth;

        /// <summary>
        /// 当前屏幕宽高
        /// </summary>
        public static int curScreenHeight = Screen.height;
        /// <summary>
        /// Read from Screen once at type initialization and not updated after SetResolution, so
        /// every tier computation starts from the same original size.
        /// </summary>
        public static int curScreenWidth = Screen.width;

        /// <summary>
        /// 当前屏幕初始宽高
        /// </summary>
        public static int ScreenOriHeight = Screen.height;
        public static int ScreenOriWidth = Screen.width;

        public static float ScreenRate = ((float)Screen.height) / ((float)Screen.width);

        /// <summary>
        /// 相机拉伸比例
        /// </summary>
        public static float cameraRectHeightRate = DevelopHeigh / (DevelopWidth / ((float)Screen.width) * ((float)Screen.height));
        /// <summary>
        /// The height rate works out to DevelopRate / ScreenRate and this one to ScreenRate /
        /// DevelopRate, so they are reciprocals: 2436x1125 gives about 1.218 and 0.821.
        /// </summary>
        public static float cameraRectWidthRate = DevelopWidth / (DevelopHeigh / ((float)Screen.height) * ((float)Screen.width));

        public static ScreenFit Instance
        {
            get { return _instance ?? (_instance = new ScreenFit()); }
        }

        /// <summary>
        /// 适配背景图片
        /// </summary>
        /// <param name="rectTransform"></param>
        public void FitUIBg(RectTransform rectTransform)
        {
            //以中为点适配
            rectTransform.anchorMax = Vector2.one / 2;
            rectTransform.anchorMin = Vector2.one / 2;
            //以中点为点扩放
            rectTransform.pivot = Vector2.one / 2;

            float x;
            float y;
            var tempRect = rectTransform.rect;
            x = tempRect.width;
            y = rectTransform.rect.height;
            // Each branch divides by a rate of at most 1, so the background grows to cover the
            // screen. On 4:3 the height rate is 0.5625/0.75 = 0.75, and the size grows by a third.
            // The size is read from the current rect, so each call enlarges it again.
            if(DevelopRate <= ScreenRate)
            {
                rectTransform.sizeDelta = new Vector2(x / cameraRectHeightRate, y / cameraRectHeightRate);
            }else{
                rectTransform.sizeDelta = new Vector2(x / cameraRectWidthRate, y / cameraRectWidthRate);
            }
        }

        public void FitMainSceneBg(GameObject mainSceneBg)
        {
            // Scales x and y by ScreenRate / (38/64), leaving z unchanged; on 4:3 that is 0.75 /
            // 0.59375 ≈ 1.263. Screens at or below 0.56875 are left alone.
            if(ScreenRate > 0.56875)
            {
                float rate = ScreenRate / (38.0f/64);
                mainSceneBg.transform.localScale = new Vector3(mainSceneBg.transform.localScale.x * rate, 
                                                            mainSceneBg.transform.localScale.y * rate,
                                                            mainSceneBg.transform.localScale.z);
            }
        }

        /// <summary>
        /// 缩放
        /// </summary>
        /// <param name="transform"></param>
        public void FitUIScale(Transform transform)
        {
            float rate = 0;
            
            // Same branch choice as FitUIBg, applied to localScale, so each call multiplies the
            // current scale again.
            if(DevelopRate <= ScreenRate)
            {
                transform.localScale = new Vector3(transform.localScale.x / cameraRectHeightRate, transform.localScale.y / cameraRectHeightRate, transform.localScale.z);
            }else{
                transform.localScale = new Vector3(transform.localScale.x / cameraRectWidthRate, transform.localScale.y / cameraRectWidthRate, transform.localScale.z);
            }
        }

        /// <summary>
        /// 设置缩放适配方式
        /// </summary>
        /// <param name="uiCanvas"></param>
        public void FitCanvas(Canvas uiCanvas)
        {
            // Screens at least as tall as 16:9 match width (0), others match height (1). The
            // canvas must carry a CanvasScaler.
            if(DevelopRate <= ScreenRate)
            {
                uiCanvas.GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
            }else{
                uiCanvas.GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
            }
        }

        public void FitCamera(Camera camera)
        {
        }

        /// <summary>
        /// 获取特效缩放比例
        /// </summary>
        public float GetEffectFitScale()
        {
            float scaleRate = 1;

            // On taller screens effects shrink by DevelopRate / ScreenRate, e.g. 0.75 on 4:3;
            // wider screens keep 1.
            if(DevelopRate <= ScreenRate)
            {
                scaleRate = DevelopRate / ScreenRate;
            }

            return scaleRate;
        }

        public float CurrentScaleRate
        {
            get
            {
                // With no tier set yet (-1), the default branch reports the high rate of 1.
                switch (resolutionType)
                {
                    case (int) DOAPerformance.ResolutionType.high:
                        return highRate;
                    case (int) DOAPerformance.ResolutionType.middle:
                        return middleRate;
                    case (int) DOAPerformance.ResolutionType.low:
                        return lowRate;
                    default:
                        return highRate;
                }
            }
        }

        public void setDesignContentScale(DOAPerformance.ResolutionType type)
        {
            // Repeating the current tier returns early; the first call always proceeds because
            // resolutionType starts at -1.
            if (resolutionType == (int) type)
            {
                return;
            }

            resolutionType = (int) type;
            int resizedWidth = 0;
            int resizedHeight = 0;
            // Both sizes start at zero, so this block runs on every call that passes the early
            // return.
            if (resizedWidth == 0 && resizedHeight == 0)
            {

                int screenWidth = curScreenWidth;
                int screenHeight = curScreenHeight;
                float designWidth = DevelopWidth;
                float designHeight = DevelopHeigh;
                float screenAspect = (float) screenWidth/screenHeight;
                float designAspect = (float) designWidth/designHeight;
                // Stretches the design size to the screen's aspect. For 2436x1125 (aspect ≈ 2.165)
                // the width becomes floor(720 × 2.165) = 1559 and the height stays 720.
                if (designAspect < screenAspect)
                {
                    designWidth = Mathf.FloorToInt(designHeight*screenAspect);
                }
                else if (designAspect > screenAspect)
                {
                    designHeight = Mathf.FloorToInt(designWidth/screenAspect);
                }

                float scale = designWidth/screenWidth;
                float tempWidth = 0;
                float tempHeight = 0;
                // A scale below 1 means the screen is wider than the fitted design width. High
                // keeps the full screen, middle uses the design size, and low takes 0.8 of it, so
                // 2436x1125 yields 2436x1125, 1559x720 or 1247x576.
                if (scale < 1)
                {
                    resizedWidth = (int) designWidth;
                    resizedHeight = (int) designHeight;
                    if (type == DOAPerformance.ResolutionType.high) {
                        tempWidth = curScreenWidth * highRate;
                        tempHeight = curScreenHeight * highRate;
                    }
                    else if (type == DOAPerformance.ResolutionType.middle) {
                        tempWidth = resizedWidth;
                        tempHeight = resizedHeight;
                    }
                    else if(type == DOAPerformance.ResolutionType.low) {
                        tempWidth = resizedWidth * lowRate;
                        tempHeight = resizedHeight * lowRate;
                    }
                }
                else
                {
                    // Otherwise the tiers take 1, 0.9 and 0.8 of the screen size itself.
                    resizedWidth = screenWidth;
                    resizedHeight = screenHeight;
                    if (type == DOAPerformance.ResolutionType.high) {
                        tempWidth = curScreenWidth;
                        tempHeight = curScreenHeight;
                    }else if (type == DOAPerformance.ResolutionType.middle){
                        tempWidth = resizedWidth * middleRate;
                        tempHeight = resizedHeight * middleRate;
                    }
                    else if(type == DOAPerformance.ResolutionType.low) {
                        tempWidth = resizedWidth * lowRate;
                        tempHeight = resizedHeight * lowRate;
                    }
                }

                resizedWidth = (int) tempWidth;
                resizedHeight = (int) tempHeight;
                CurrentScaleHeight = tempHeight;
            }

            if (resizedWidth > 0 && resizedHeight > 0)
            {
                // Flips the width's parity by one pixel: 2436 becomes 2437 and 1247 becomes 1246.
                // Height is unchanged.
                if (resizedWidth%2 == 0)
                {
                    resizedWidth += 1;
                }
                else
                {
                    resizedWidth -= 1;
                }
                Screen.SetResolution(resizedWidth, resizedHeight, true);

                // Exact float comparison, so any aspect other than exactly 0.5625 schedules the
                // clear.
                if (!DevelopRate.Equals(ScreenRate))
                {
                    StartCoroutineManager.Start(ClearScreen());
                }
            }
        }

        /// <summary>
        /// Waits for three end-of-frame points, then clears only the colour buffer to black,
        /// leaving depth untouched.
        /// </summary>
        private IEnumerator ClearScreen()
        {
            yield return Yielders.EndOfFrame;
            yield return Yielders.EndOfFrame;
            yield return Yielders.EndOfFrame;
            GL.Clear(false, true, Color.black);
        }
    }

}
