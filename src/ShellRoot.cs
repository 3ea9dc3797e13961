/*
 * Starts the app. Start launches an init coroutine and then calls the start-up hooks on SDKTCI and
 * CountToolTW. The coroutine runs its steps in order: it clears the screen to black when the
 * screen ratio differs from the development ratio, keeps the screen awake, resets both time scales
 * to 1, chooses the performance settings, applies the frame rate and loads the logo scene.
 * InitPerformance either restores saved settings from PlayerPrefs, or on the first run derives
 * them from system memory and saves them, so the memory rules run only while the saved flag is
 * absent.
 */
using System.Collections.Generic;
using UnityEngine;
using game.modules;
using game.modules.performance;
using lib.fit;
using utils;


public class ShellRoot : MonoBehaviour
{
    public ShellRoot()
    {
    }


    void Start()
    {

        // The coroutine yields at end of frame before doing any work, so the SDK and count calls
        // below run before any of its steps.
        Assets.Scripts.game.common.ui.StartCoroutineManager.Start(init());

        SDKTCI.Instance.LaJiaoCountInit();
        SDKTCI.Instance.AppStart("20180130");
        CountToolTW.Init();
        CountToolTW.AppOpen();
    }

    private System.Collections.IEnumerator init()
    {
        yield return Yielders.EndOfFrame;

        // 为画面底部添加背景
        if (!ScreenFit.DevelopRate.Equals(ScreenFit.ScreenRate))
        {
            GL.Clear(true, false, Color.black);
        }


        //屏幕常亮
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        //游戏速度为x倍
        Time.timeScale = 1;
        GlobalData.GameTimeScale = 1;

        //性能配置
        InitPerformance();
        // The frame-rate enum is cast straight to an int, so its underlying values act as frames
        // per second; the saved default of 30 is read the same way.
        Application.targetFrameRate = (int)DOAPerformance.Instance.FrameRate;

        //跳转
        UnityEngine.SceneManagement.SceneManager.LoadScene("logo");
    }

    /// <summary>
    /// 性能设置
    /// </summary>
    private void InitPerformance()
    {
        // The first-run branch writes this key as 1, so the key string must match in the GetInt
        // and the SetInt.
        int hasSetting = PlayerPrefs.GetInt("hasSettingPerformace", 0);
        if (hasSetting == 1)
        {
            //已设置过
            DOAPerformance.Instance.TextureQuality = (DOAPerformance.TextureQualityType)PlayerPrefs.GetInt("doaTextureQuality", 2);
            DOAPerformance.Instance.Resolution = (DOAPerformance.ResolutionType)PlayerPrefs.GetInt("doaResolution", 0);
            DOAPerformance.Instance.AntiAlias = (DOAPerformance.AntiAliasType)PlayerPrefs.GetInt("doaAntiAlias", 0);
            DOAPerformance.Instance.Shadow = (DOAPerformance.ShadowType)PlayerPrefs.GetInt("doaShadow", 0);
            DOAPerformance.Instance.EffectQuality = (DOAPerformance.EffectQualityType)PlayerPrefs.GetInt("doaEffectQuality", 1);
            DOAPerformance.Instance.RolePhysics = (DOAPerformance.RolePhysicsType)PlayerPrefs.GetInt("doaRolePhysics", 0);
            DOAPerformance.Instance.FrameRate = (DOAPerformance.FrameRateType)PlayerPrefs.GetInt("doaFrameRate", 30);
        }
        else
        {
            //未设置过,通过内存自动配置
            int systemMemorySize = SystemInfo.systemMemorySize;
            int graphicsMemorySize = SystemInfo.graphicsMemorySize;

            if (systemMemorySize <= 1024)
            {
                DOAPerformance.Instance.TextureQuality = DOAPerformance.TextureQualityType.middle;
            }
            else
            {
                DOAPerformance.Instance.TextureQuality = DOAPerformance.TextureQualityType.high;
            }

            if (systemMemorySize <= 1024)
            {
                DOAPerformance.Instance.Resolution = DOAPerformance.ResolutionType.middle;
            }
            else
            {
                DOAPerformance.Instance.Resolution = DOAPerformance.ResolutionType.middle;
            }

            DOAPerformance.Instance.AntiAlias = DOAPerformance.AntiAliasType.close;

            if (systemMemorySize <= 2048)
            {
                DOAPerformance.Instance.Shadow = DOAPerformance.ShadowType.close;
            }
            else
            {
                DOAPerformance.Instance.Shadow = DOAPerformance.ShadowType.open;
            }

            if (systemMemorySize <= 1024)
            {
                DOAPerformance.Instance.EffectQuality = DOAPerformance.EffectQualityType.low;
            }
            else if (systemMemorySize <= 3072)
            {
                DOAPerformance.Instance.EffectQuality = DOAPerformance.EffectQualityType.middle;
            }
            else
            {
                DOAPerformance.Instance.EffectQuality = DOAPerformance.EffectQualityType.high;
            }

            if (systemMemorySize <= 1024)
            {
                DOAPerformance.Instance.RolePhysics = DOAPerformance.RolePhysicsType.close;
            }
            else
            {
                DOAPerformance.Instance.RolePhysics = DOAPerformance.RolePhysicsType.open;
            }

            DOAPerformance.Instance.FrameRate = DOAPerformance.FrameRateType.low;

            // Saving every chosen value along with the flag sends later launches down the restore
            // branch with these same choices, and Save writes them out immediately.
            PlayerPrefs.SetInt("hasSettingPerformace", 1);
            PlayerPrefs.SetInt("doaTextureQuality", (int)DOAPerformance.Instance.TextureQuality);
            PlayerPrefs.SetInt("doaResolution", (int)DOAPerformance.Instance.Resolution);
            PlayerPrefs.SetInt("doaAntiAlias", (int)DOAPerformance.Instance.AntiAlias);
            PlayerPrefs.SetInt("doaShadow", (int)DOAPerformance.Instance.Shadow);
            PlayerPrefs.SetInt("doaEffectQuality", (int)DOAPerformance.Instance.EffectQuality);
            PlayerPrefs.SetInt("doaRolePhysics", (int)DOAPerformance.Instance.RolePhysics);
            PlayerPrefs.SetInt("doaFrameRate", (int)DOAPerformance.Instance.FrameRate);
            PlayerPrefs.Save();
        }
    }
}
