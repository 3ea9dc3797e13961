/*
 * Lazily created singleton that holds one reusable item tip, one hero tip and one gene tip. Each
 * Show method loads its prefab the first time, or reactivates the cached object after that. It
 * then moves the tip under the common tip layer and hands the model to the prefab's script. The
 * matching Hide methods only deactivate the object. The "LostFocus" handler, registered when the
 * instance is built, hides the item and hero tips.
 */
using UnityEngine;
using game.common;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui.model;
using game.modules.item;
using jalvonia.game.common.manager;

/// <summary>
/// 物体Tip管理
/// </summary>
public class UICommonTip
{
    static UICommonTip _instance;

    public static UICommonTip Instance
    {
        // Creating the instance here also registers the LostFocus handler, once per instance.
        get { return _instance ?? (_instance = new UICommonTip()); }
    }
    float _waitTime = 0;
    GameObject _itemTip;
    GameObject _heroTip;
	GameObject _geneTip;

    public UICommonTip()
    {
        EventBus.Instance.Add("LostFocus", LostFocus);
    }

    /// <summary>
    /// Hides the item and hero tips.
    /// </summary>
    private void LostFocus(SimpleEvent se)
    {
        if (_itemTip)
        {
            _itemTip.SetActive(false);
        }
        if (_heroTip)
        {
            _heroTip.SetActive(false);
        }
    }

    public void ShowItemTip(UICommonItemTipModel model)
    {
        // The test is true before the first load and also after Unity has destroyed the object, so
        // the prefab is loaded again in that case.
        if (_itemTip == null)
        {
            _itemTip = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsTipsPrefab.prefab");
        }
        else
        {
            _itemTip.SetActive(true);
        }
        // Reparents on every show with worldPositionStays false, keeping local placement under the
        // tip layer.
        _itemTip.transform.SetParent(DOALayerManager.Instance.CommonTipLayer.transform, false);
        UICommonItemScript script = _itemTip.GetComponent<UICommonItemScript>();
        script.InitData(model);
    }

    public void HideItemTip()
    {
        if (_itemTip)
        {
            _itemTip.SetActive(false);
        }
    }

    /// <summary>
    /// setNativeSize defaults to false and is passed straight to the hero script's InitData.
    /// </summary>
    public void ShowHeroTip(UICommonHeroTipModel model, bool setNativeSize = false)
    {

        if (_heroTip == null)
        {

            _heroTip = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroTipsPrefab.prefab");

        }
        else
        {
            _heroTip.SetActive(true);
        }
        _heroTip.transform.SetParent(DOALayerManager.Instance.CommonTipLayer.transform, false);
        UICommonHeroScript script = _heroTip.GetComponent<UICommonHeroScript>();
        script.InitData(model, setNativeSize);
    }

    public void HideHeroTip()
    {
        if (_heroTip)
        {
            _heroTip.SetActive(false);
        }
    }

	/// <summary>
	/// Follows the same load-once, reparent, then InitData order as the item and hero tips.
	/// </summary>
	public void ShowGeneTip(UICommonGeneTipModel model)
	{
		if (_geneTip == null)
		{
			
			_geneTip = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGeneTipsPrefab.prefab");
			
		}
		else
		{
			_geneTip.SetActive(true);
		}
		_geneTip.transform.SetParent(DOALayerManager.Instance.CommonTipLayer.transform, false);
		UICommonGeneScript script = _geneTip.GetComponent<UICommonGeneScript>();
		script.InitData(model);
	}
	
	public void HideGeneTip()
	{
		if (_geneTip)
		{
			_geneTip.SetActive(false);
		}
	}
}
