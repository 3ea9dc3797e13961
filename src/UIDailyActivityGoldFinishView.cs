/*
 * Shows the result panel of a gold-island run. Open fills the damage, damage percent and gold
 * texts from the finish model. It then starts a coroutine that adds one award icon every 0.1
 * seconds, each growing vertically from zero. Clicking anywhere on the panel runs Dispose and
 * closes it. Dispose bumps a version counter so a still-running coroutine stops, removes the
 * tagged tweens, and destroys the icons already created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using game.common.info.data;
using utils;

public class UIDailyActivityGoldFinishView : ViewBase
{
    private CommonActivityFinishModel _model;
    private UIEventListener listener;
    [UIChild("Text_hurt_num")]
    private Text _harm;
    [UIChild("Text_damage_num")]
    private Text _damage;
    [UIChild("Text_gold_num")]
    private Text _gold2;
    [UIChild("Content")]
    private GameObject _content;
    private List<GameObject> _itemList = new List<GameObject>();
    /// <summary>
    /// Generation counter: ShowItem captures it at start and quits once Dispose has changed it.
    /// </summary>
    private int _showVersion;
    private void Awake()
    {
        this.InitAllChildren();
        // The listener sits on the panel's own root object, so a click anywhere closes it.
        listener = UIEventListener.Get(gameObject);
        listener.onClick = ClosePanel;
    }

    private void Start()
    {

    }

    private void Update()
    {

    }


    public override void Open(PanelModelBase model)
    {
        _model = model as CommonActivityFinishModel;
        _harm.text = _model.harmNum.ToString();
        // percentageHarm is already a string; only the percent sign is added here.
        _damage.text = string.Format("{0}%", _model.percentageHarm);
        _gold2.text = _model.goldNum.ToString();
        // Runs through StartCoroutineManager rather than this component.
        StartCoroutineManager.Start(ShowItem());
        base.Open(model);
    }

    private IEnumerator ShowItem()
    {
        // Snapshot compared after every wait to detect a close in between.
        int version = _showVersion;
        for (int i = 0; i < _model.items.Count; i++)
        {
            yield return Yielders.WaitForSeconds(0.1f);
            // Checked after each 0.1-second wait, because the panel may have been closed or
            // destroyed meanwhile.
            if (version != _showVersion || _content == null)
            {
                yield break;
            }
            ItemData data = _model.items[i];
            GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null);
            go.AddComponent<UIItemHead>().SetItemInfo(data, true, true);
            go.transform.SetParent(_content.transform, false);
            // Starts with zero height; the tween below grows Y from 0 to 1 over 0.08 seconds.
            go.transform.localScale = new Vector3(1,0,1);
            Action<float> fadeFunc = (v) => { go.transform.localScale = new Vector3(1, v, 1); };
            var tweenId = SuperTween.Instance.To(0, 1, 0.08f,fadeFunc , null);
            // The shared tag lets Dispose remove every icon tween in one call.
            SuperTween.Instance.SetTag(tweenId, "tweenTag");
            _itemList.Add(go);
        }

        // Reached only when the loop ran through every item without being cancelled.
        listener.enabled = true;
    }

    private void ClosePanel(GameObject go)
    {
        // Clean-up runs before the panel closes, so pending icons stop and existing ones are
        // destroyed.
        Dispose();
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.dailyActivityGoldFinish);
        this.Back();
    }

    private void Dispose()
    {
        // Incremented first so a coroutine resuming after this sees a changed version and stops.
        _showVersion++;
        SuperTween.Instance.RemoveWithTag("tweenTag", false);
        for (int i = 0; i < _itemList.Count; i++)
        {
            UnityEngine.Object.Destroy(_itemList[i]);
        }
        _itemList.Clear();
    }
}
