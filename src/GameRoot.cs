using game.modules;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.audio;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.textureFactory;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.superRaycast;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.localData;
using game.common.config;

public class GameRoot : MonoBehaviour
{
    public const string LOGIN_ALREADY = "login_already";

    public static bool HaveLoginBattle = false;

    void Awake()
    {
  
    }

    void Start()
    {
        init();
    }

    private void init()
    {
        HaveLoginBattle =  !LocalSettingData.HasKey(LOGIN_ALREADY)//第一次登陆
                        || ConfigurationData.Instance.StartBattle;//后台开关

        SuperRaycast.Init();
        SuperRaycast.SetIsOpen(true, "GameRoot->init");

        DOALayerManager.Instance.Init();
        TouchEffectController.Instance.Init();

        DOAUIPanelManager.Instance.LoadConst();

        RenderSettings.ambientIntensity = StaticData.GetData<CommonObj>(1).ui_skybox;//场景天光

#if UNITY_IOS || UNITY_ANDROID
        this.gameObject.AddComponent<DOALocalNotification>();
#endif

        PlayCG();
    }
    private void PlayCG()
    {
        if (!PlayerPrefs.HasKey("FIRST_PLAY_CG"))
        {
            Handheld.PlayFullScreenMovie("StartCG.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
            PlayerPrefs.SetInt("FIRST_PLAY_CG", 1);
        }

        StartCoroutineManager.Start(PlayBattle());
    }

    IEnumerator PlayBattle()
    {

        yield return utils.Yielders.EndOfFrame;

        yield return utils.Yielders.EndOfFrame;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameLogin, null);
    }

    public void Exit()
    {
        SuperTween.Instance.RemoveAll(false);
        GameObjectFactory.Instance.Dispose(true);
        TextureFactory.Instance.Dispose(true);
        AnimatorFactory.Instance.Dispose(false);
        AudioFactory.Instance.Dispose(true);
        Resources.UnloadUnusedAssets();
        SceneManager.LoadScene("update");

    }
    void OnApplicationQuit()
    {
        LogManager.Quit();
    }
}
