//控制场景玩家点击效果

using Assets.Scripts.game.modules.TopEffect;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;

/// <summary>
/// Lazily created singleton that owns the single TouchEffectScript host and exposes the prefab path
/// that the script's Init also loads from.
/// </summary>
public class TouchEffectController
{
    private static TouchEffectController _instance;
    TouchEffectScript _script;
    public TouchEffectController()
    {
    }

    public static TouchEffectController Instance
    {
        get { return _instance ?? (_instance = new TouchEffectController()); }
    }

    public string EffectPrefabPath
    {
        get { return "Assets/Prefabs/Effect/ui/eff_click_effect_new.prefab"; }
    }

    /// <summary>
    /// The script exists only after the prefab load callback runs; HideTouchEffect and
    /// ShowTouchEffect dereference _script, so that callback must have happened first.
    /// </summary>
    public void Init()
    {        
        GameObjectFactory.Instance.GetGameObject(EffectPrefabPath, (GameObject go) =>
        {
            var effectObj = new GameObject("TouchEffectController");
            _script = effectObj.AddComponent<TouchEffectScript>();
            _script.Init();
        }, false, true);
    }

    /// <summary>
    /// Loads the same prefab only to invoke CallBack once it is ready; the loaded object is not
    /// used here.
    /// </summary>
    public void PreLoadGameObject(System.Action CallBack)
    {
        GameObjectFactory.Instance.GetGameObject(EffectPrefabPath, (GameObject go) =>
        {
            CallBack();
        }, false, true);
    }

    public void Update()
    {
    }

    public void HideTouchEffect()
    {
        _script.HideTouchEffect();
    }

    public void ShowTouchEffect()
    {
        _script.ShowTouchEffect();
    }
}
