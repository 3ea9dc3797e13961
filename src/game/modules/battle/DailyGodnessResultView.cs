/*
 * Shows the result of a godness battle: the band reached, formatted through a text key, and the
 * remaining blood as a percentage. The reward items are then revealed one at a time by a
 * coroutine, each growing in vertically. The panel ignores clicks until the reveal ends. A click
 * then stops the tagged tweens, destroys the spawned items, closes the alert and goes back.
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

namespace game.modules.battle
{
    public class DailyGodnessResultView : ViewBase
    {
        CommonActivityFinishModel _model;

        [UIChildAttribute("Text_num1")]private Text _roundNum;

        [UIChildAttribute("Text_num2")]private Text _hpNum;

        [UIChildAttribute("Content")]private GameObject _content;

        private UIEventListener _listener;
        private List<GameObject> _itemList = new List<GameObject>();

        void Awake()
        {
            this.InitAllChildren();

            _listener = UIEventListener.Get(this.gameObject);
            _listener.onClick = ClosePanel;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            _model = model as CommonActivityFinishModel;
            _roundNum.text = TextCsv.Load("daily_result_2", _model.bandNum);
            // Blood is multiplied by 100 before printing, so 0.5 shows as 50%.
            _hpNum.text = string.Format("{0}%", _model.blood * 100);
            // Clicks stay off until ShowItem finishes, so the panel cannot close partway through
            // the reveal.
            _listener.enabled = false;

            StartCoroutineManager.Start(ShowItem());
        }

        /// <summary>
        /// Each item waits 0.1 s before appearing, so n items take 0.1 × n s; with no items there
        /// is no yield and the listener is enabled at once.
        /// </summary>
        IEnumerator ShowItem()
        {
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

                // go is declared inside the loop body, so each local function scales only its own
                // item.
                void _onVariable(float v)
                {
                    go.transform.localScale = new Vector3(1, v, 1);
                }

                // The tween drives y scale from 0 to 1 over 0.08 s, and the tag lets Dispose stop
                // any tween still running.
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
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.dailyGodnessResultView);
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

}
