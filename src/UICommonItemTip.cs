/*
 * Lazily created singleton that keeps at most one item tip and one hero tip. The first show loads
 * the prefab, and later shows only reactivate it. Every show reparents the tip under the common
 * tip layer and passes in new data. Creating the instance subscribes it to the "LostFocus" event,
 * which hides both tips.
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
public class UICommonItemTip
{
    static UICommonItemTip _instance;

    public static UICommonItemTip Instance
    {
        // The constructor, and so the event subscription, runs on the first access to Instance.
        get { return _instance ?? (_instance = new UICommonItemTip()); }
    }
    float _waitTime = 0;
    GameObject _itemTip;
    GameObject _heroTip;

    public UICommonItemTip()
    {
        EventBus.Instance.Add("LostFocus", LostFocus);
    }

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
        // Unity's overloaded null check is true here both before the first load and after the
        // object has been destroyed, so in either case a new one is loaded.
        if (_itemTip == null)
        {
            _itemTip = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsTipsPrefab.prefab");
        }
        else
        {
            _itemTip.SetActive(true);
        }
        // Reparents on every show with worldPositionStays false, so the tip keeps its local layout
        // under the tip layer.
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

    public void ShowHeroTip(UICommonHeroTipModel model)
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
        // Always passes false for the hero script's second argument.
        script.InitData(model, false);
    }

    public void HideHeroTip()
    {
        if (_heroTip)
        {
            _heroTip.SetActive(false);
        }
    }
}
