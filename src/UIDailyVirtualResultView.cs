/*
 * Shows the round reached, the surviving hero count and the reward items after a virtual battle.
 * Open fills the two counters from the finish model and starts a coroutine that adds one item icon
 * every 0.1 seconds, each growing in height from zero over 0.08 seconds through a tagged tween.
 * Clicks are off until all icons are placed; a click then removes the tweens and icons and closes
 * the panel before going back.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.modules;
using game.modules.battle;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DailyActivity = Assets.Scripts.game.modules.DailyActivity;
using utils;

public class UIDailyVirtualResultView : ViewBase
{
    private DailyActivity.CommonActivityFinishModel _model;
    [UIChildAttribute("Text_num1")]
    private Text _roundNum = null;
    [UIChildAttribute("Text_num2")]
    private Text _aliveNum = null;
    [UIChildAttribute("Content")]
    private GameObject _content = null;

    UIEventListener _listener = null;
    /// <summary>
    /// Holds every item icon created by ShowItem so Dispose can destroy them; it is cleared
    /// afterwards so the next opening starts empty.
    /// </summary>
    private List<GameObject> _itemList = new List<GameObject>();

    public UIDailyVirtualResultView()
    {

    }

    private void Awake()
    {
        this.InitAllChildren();
        _listener = UIEventListener.Get(this.gameObject);
        _listener.onClick = ClosePanel;
    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        _model = model as DailyActivity.CommonActivityFinishModel;
        _roundNum.text = TextCsv.Load("daily_result_2",_model.bandNum);
        _aliveNum.text = TextCsv.Load("daily_result_1",_model.aliveNum);
        _listener.enabled = false;
        StartCoroutineManager.Start(ShowItem());
    }

    private IEnumerator ShowItem()
    {
        yield return Yielders.WaitForSeconds(0.1f);
        // With three items the listener turns on after 0.1 + 3 × 0.1 = 0.4 seconds; with no items,
        // after 0.1 seconds.
        for (int i = 0; i < _model.items.Count; i++)
        {
            yield return Yielders.WaitForSeconds(0.1f);
            ItemData data = _model.items[i];
            GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefab.prefab");
            go.AddComponent<UIItemHead>().SetItemInfo(data,true);
            go.transform.SetParent(_content.transform, false);
            go.transform.localScale = new Vector3(1, 0, 1);
            // The lambda captures the go declared inside the loop body, so each tween scales its
            // own icon.
            Action<float> step = (v) =>
            {
                go.transform.localScale = new Vector3(1, v, 1);
            };
            int id = SuperTween.Instance.To(0f, 1f, 0.08f, step,null);
            // The shared tag lets Dispose stop every running icon tween with one call.
            SuperTween.Instance.SetTag(id, "tweenTag");
            _itemList.Add(go);
        }
        _listener.enabled = true;
    }

    void ClosePanel(GameObject go)
    {
        // Tweens are removed first so their step callbacks stop before the icons they scale are
        // destroyed.
        Dispose();
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.dailyVirtualResultView);
        this.Back();
    }

    private void Dispose()
    {
        SuperTween.Instance.RemoveWithTag("tweenTag", false);
        for (int i = 0; i < _itemList.Count; i++)
        {
            GameObject.Destroy(_itemList[i]);
        }
        _itemList.Clear();
    }
}
