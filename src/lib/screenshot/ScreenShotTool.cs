/*
 * Saves a screenshot as a JPEG file, either by reading the screen back buffer or by rendering a
 * given camera into a RenderTexture. Both paths run in a coroutine after WaitForEndOfFrame and
 * crop to the camera viewport rates from ScreenFit. When DevelopRate <= ScreenRate the capture
 * keeps the full width and cameraRectHeightRate of the height; otherwise it keeps the full height
 * and cameraRectWidthRate of the width. The bytes overwrite SharePicture.jpg in picturePath, and
 * the callback, if given, receives that file path.
 */
using Assets.Scripts.game.common.ui;
using System.IO;
using UnityEngine;
using lib.fit;

namespace lib.screenshot
{
    public class ScreenShotTool
    {
        private static ScreenShotTool _instance;

        public static ScreenShotTool Instance
        {
            get { return _instance ?? (_instance = new ScreenShotTool()); }
        }

        public void ShotAllScreen(string picturePath, System.Action<string> callBack)
        {
            StartCoroutineManager.Start(CapTextureFullScreen(picturePath, callBack));
        }

        public void ShotByCamera(Camera camera, string picturePath, System.Action<string> callBack)
        {
            StartCoroutineManager.Start(CapTextureByCamera(camera, picturePath, callBack));
        }

        private System.Collections.IEnumerator CapTextureFullScreen(string picturePath, System.Action<string> callBack)
        {
            // ReadPixels from the screen needs the frame's rendering to be finished, so capture
            // waits until the end of the frame.
            yield return new WaitForEndOfFrame();

            Texture2D texture = null;
            if (ScreenFit.DevelopRate <= ScreenFit.ScreenRate)
            {
                texture = new Texture2D(Screen.width, (int)(Screen.height * ScreenFit.cameraRectHeightRate), TextureFormat.RGB24, false);
                // The vertical offset centres the band. Example: height 1080 and rate 0.8 read 864
                // rows starting at y 108.
                texture.ReadPixels(new Rect(0, (1 - ScreenFit.cameraRectHeightRate) / 2 * Screen.height, Screen.width, Screen.height * ScreenFit.cameraRectHeightRate), 0, 0);
            }
            else
            {
                texture = new Texture2D((int)(Screen.width * ScreenFit.cameraRectWidthRate), Screen.height, TextureFormat.RGB24, false);
                // The horizontal offset centres the band. Example: width 1920 and rate 0.75 read
                // 1440 columns starting at x 240.
                texture.ReadPixels(new Rect((1 - ScreenFit.cameraRectWidthRate) / 2 * Screen.width, 0, Screen.width * ScreenFit.cameraRectWidthRate, Screen.height), 0, 0);
            }
            // Passing false as the second argument keeps the texture readable, so EncodeToJPG can
            // still read its pixels.
            texture.Apply(false, false);
            byte[] bytes = texture.EncodeToJPG();
            // The encoded bytes hold the image, so the texture can be destroyed before the file is
            // written.
            GameObject.Destroy(texture);
            if (!Directory.Exists(picturePath))
            {
                Directory.CreateDirectory(picturePath);
            }
            // No separator is added here, so picturePath must end with one for the file to land
            // inside the directory.
            string picName = picturePath + "SharePicture.jpg";
            SuperDebug.Log(picName);
            File.WriteAllBytes(picName, bytes);
            if(null!=callBack)
            {
                callBack(picName);
            }
        }

        private System.Collections.IEnumerator CapTextureByCamera(Camera camera, string picturePath, System.Action<string> callBack)
        {
            yield return new WaitForEndOfFrame();

            RenderTexture rt = null;
            // The render target is sized like the cropped viewport, so only the camera's output
            // fills it.
            if (ScreenFit.DevelopRate <= ScreenFit.ScreenRate)
            {
                rt = new RenderTexture(Screen.width, (int)(Screen.height * ScreenFit.cameraRectHeightRate), 1);
            }
            else
            {
                rt = new RenderTexture((int)(Screen.width * ScreenFit.cameraRectWidthRate), Screen.height, 1);
            }

            camera.targetTexture = rt;//将相机与target链接
            camera.Render();//手动渲染相机
            // Making rt the active render texture is what makes the following ReadPixels read the
            // camera image instead of the screen.
            RenderTexture.active = rt;//储存相机画面于rtActive

            Texture2D screenShot;
            if (ScreenFit.DevelopRate <= ScreenFit.ScreenRate)
            {
                screenShot = new Texture2D(Screen.width, (int)(Screen.height * ScreenFit.cameraRectHeightRate), TextureFormat.RGB24, false);
                // Reading starts at 0,0 with no centring offset, because rt already holds only the
                // camera's output at its own size.
                screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height * ScreenFit.cameraRectHeightRate), 0, 0);
            }
            else
            {
                screenShot = new Texture2D((int)(Screen.width * ScreenFit.cameraRectWidthRate), Screen.height, TextureFormat.RGB24, false);
                screenShot.ReadPixels(new Rect(0, 0, Screen.width * ScreenFit.cameraRectWidthRate, Screen.height), 0, 0);
            }
            screenShot.Apply(false, false);

            // The target and the active texture are cleared before rt is destroyed, so the camera
            // returns to drawing on screen.
            camera.targetTexture = null;//取消相机对target链接
            RenderTexture.active = null;
            GameObject.Destroy(rt);//对资料清理处理

            byte[] bytes = screenShot.EncodeToJPG();
            GameObject.Destroy(screenShot);
            if (!Directory.Exists(picturePath))
            {
                Directory.CreateDirectory(picturePath);
            }
            // Unlike the full-screen capture, this path inserts a "/" between the directory and
            // the file name.
            string picName = picturePath + "/SharePicture.jpg";
            SuperDebug.Log(picName);
            File.WriteAllBytes(picName, bytes);

            if (null != callBack)
            {
                callBack(picName);
            }
        }
    }
}
