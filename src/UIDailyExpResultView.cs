/*
 * Shows the result of a daily experience battle: the damage total, the damage share followed by a
 * percent sign, and the reward items. The items appear one at a time through a coroutine, each
 * growing in vertically. Clicks are ignored until every item is shown. After that, any click
 * destroys the spawned items, stops their tweens and closes the alert. Open must set the model
 * before ShowItem reads it.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.common.info.data;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui;
using utils;

public class UIDailyExpResultView : ViewBase
{
    CommonActivityFinishModel _model;

    [UIChildAttribute("Text_num1")] private Text _harmNum;

    [UIChildAttribute("Text_num2")]    private Text _percentageHarmNum;

    [UIChildAttribute("Content")]private GameObject _content;

    private UIEventListener _listener;
    private List<GameObject> _itemList = new List<GameObject>();

    void Awake()
    {
        this.InitAllChildren();

        _listener = UIEventListener.Get(this.gameObject);
        _listener.onClick = ClosePanel;
    }


    public override void Open( PanelModelBase model)
    {
        base.Open(model);
        _model = model as CommonActivityFinishModel;
        _harmNum.text = _model.harmNum.ToString();
        _percentageHarmNum.text = string.Format("{0}%", _model.percentageHarm);
        // Clicks stay off until ShowItem finishes, so the panel cannot close partway through the
        // reveal.
        _listener.enabled = false;

        StartCoroutineManager.Start(ShowItem());
    }

    IEnumerator ShowItem()
    {
        // This extra pause comes before the loop's own, so the first item appears after 0.2 s and
        // n items take 0.1 × (n + 1) s.
        yield return Yielders.WaitForSeconds(0.1f);

        for (int i = 0; i < _model.items.Count; i++)
        {
            yield return Yielders.WaitForSeconds(0.1f);
            ItemData data = _model.items[i];

            GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
            UIItemHead uiItemHead = go.AddComponent<UIItemHead>();
            uiItemHead.SetItemInfo(data, true, true);
            go.transform.SetParent(_content.transform, false);

            //缩放特效
            go.transform.localScale = new Vector3(1, 0, 1);
            void _onVariable(float v) {
                go.transform.localScale = new Vector3(1, v, 1);
            };
            int tweenId = SuperTween.Instance.To(0, 1, 0.08f, _onVariable);
            SuperTween.Instance.SetTag(tweenId, "tweenTag");

            _itemList.Add(go);
        }
        _listener.enabled = true;
    }

    void ClosePanel(GameObject go)
    {
        // Tweens are stopped and items destroyed before the alert closes and Back runs.
        Dispose();
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.dailyExpFinishView);
        Back();
    }

    private void Dispose()
    {
        SuperTween.Instance.RemoveWithTag("tweenTag", false);
        for (int i = 0; i < _itemList.Count; i++)
        {
            Destroy(_itemList[i]);
        }
        _itemList.Clear();
    }


}
