/*
 * Loads a named asset of type T from an AssetBundle that is already loaded, using a coroutine, and
 * passes the result to a callback.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.lib.assetManager;
using Assets.Scripts.lib.assetBundleManager;
using Assets.Scripts.game.common.ui;

public class AssetManagerScript : MonoBehaviour
{
    [Range(0, 5)]
    public float Delay = 0.1f;

    public void Load<T> (string _name, AssetBundle _assetBundle, System.Action<T> _callBack) where T : UnityEngine.Object
    {
        StartCoroutineManager.Start(LoadCorotine(_name, _assetBundle, _callBack));
    }

    private System.Collections.IEnumerator LoadCorotine<T>(string _name, AssetBundle _assetBundle, System.Action<T> _callBack) where T : UnityEngine.Object
    {
        AssetBundleRequest request = _assetBundle.LoadAssetAsync<T>(_name);
        yield return request;
        // The cast gives null when the loaded object is missing or is another type, and the
        // callback still runs with that null.
        T asset = request.asset as T;
        _callBack(asset);
    }
}
