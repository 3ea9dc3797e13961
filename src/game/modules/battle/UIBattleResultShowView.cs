/*
 * Shows the battle victory result: level, experience and gold, a head cell for each hero, then the
 * award items one after another. Open hides the continue hint, turns off the click listener,
 * builds the hero cells and starts ShowItem as a coroutine. The hint and clicks return once every
 * item's grow tween has finished, or at once when there are no items. A click closes this alert,
 * removes pending FinishViewOver tweens and opens the view chosen by JoinFansManager. That view's
 * close callback may play a story before the chapter panel opens. Close destroys the created heads
 * and items.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common.ui.events;
using game.modules.fans;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle
{
    public class UIBattleResultShowView : jalvonia.game.common.ui.ViewBase
    {
        private UIBattleResultWinnerModel _model;
        UIEventListener listener;

        [UIChildAttribute("Text_continue")]
        GameObject Text_finish_continue;

        List<UnityEngine.GameObject> _itemList = new List<UnityEngine.GameObject>();
        List<ItemData> _itemDataList;

        [UIChildAttribute("Text_finish_lv_num")]
        Text _lvText;
        [UIChildAttribute("Text_finish_exp_num")]
        Text _expText;
        [UIChildAttribute("Text_finish_gold_num")]
        Text _coinText;

        /// <summary>
        /// sign counts finished item tweens, and ShowItem compares it with the award count to
        /// unlock the continue click.
        /// </summary>
        int sign;
        [UIList("Image_hero", 1, 6)]
        List<GameObject> rootArr;
        List<GameObject> _headList;

        [UIChildAttribute("Content")]
        GameObject _content;
        private void Awake()
        {
            this.InitAllChildren();

            listener = UIEventListener.Get(gameObject);
            listener.onClick = ClosePanel;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            _model = model as UIBattleResultWinnerModel;

            Text_finish_continue.SetActive(false);
            // Clicks stay off until the items are revealed, so the panel can't be closed partway
            // through the reveal.
            listener.enabled = false;

            _lvText.text = UserManager.Instance.UserInfo.level.ToString();
            _expText.text = _model.BattelAward.exp.ToString();
            _coinText.text = _model.BattelAward.gold.ToString();

            // sign is reset on each Open so that completion counting starts again from zero.
            sign = 0;

            ShowHero();
            StartCoroutineManager.Start(ShowItem());

            // Two specific level IDs report their completion through CountToolTW.
            if (_model != null && _model.LevelData != null)
            {
                if (_model.LevelData.ID == 2210301)
                {
                    CountToolTW.Mission_1_3_Complete();
                }
                if (_model.LevelData.ID == 2210302)
                {
                    CountToolTW.Mission_2_3_Complete();
                }
            }

        }

        public override void Close()
        {
            Dispose();
            base.Close();
        }

        void ShowHero()
        {
            if (_model != null)
                _headList = new List<GameObject>();

            for (int i = 0; i < _model.HeroDataList.Count; i++)
            {
                var data = new UIBattleWinnerData();
                data.Award = _model.BattelAward;
                data.DataHero = _model.HeroDataList[i];
                // LastLevel is read with the same index as HeroDataList, so both lists must be
                // filled in step.
                data.lastLevel = _model.LastLevel[i];

                var go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIPanelFinishWinnerHead.prefab");
                go.AddComponent<UIBattleWinnerHeadCell>().SetData(data);
                go.transform.SetParent(rootArr[i].transform, false);
                _headList.Add(go);
            }
        }

        IEnumerator ShowItem()
        {
            // With no award items, nothing is animated, so the continue hint and clicks are
            // enabled straight away.
            if (_model.BattelAward.award.Count == 0)
            {
                Text_finish_continue.SetActive(true);
                listener.enabled = true;
            }
            else
            {
                for (int i = 0; i < _model.BattelAward.award.Count; i++)
                {
                    // Each item waits 0.1 s before it appears, so three items start at about 0.1,
                    // 0.2 and 0.3 s. Each then grows its Y scale from 0 to 1 over 0.08 s.
                    yield return utils.Yielders.WaitForSeconds(0.1f);
                    ItemData data = new ItemData(_model.BattelAward.award[i].itemid, _model.BattelAward.award[i].itemnum);
                    var go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                    go.AddComponent<UIItemHead>().SetItemInfo(data, true, true);
                    game.modules.operateactivity.oadoubledrop.OADoubleDropManager.Tag(go, _model.LevelData.level_type == 1);
                    go.transform.SetParent(_content.transform, false);
                    go.transform.localScale = new Vector3(1, 0, 1);

                    void action(float v) { go.transform.localScale = new Vector3(1, v, 1); }
                    int id = SuperTween.Instance.To(0f, 1f, 0.08f, action, () =>
   {
       sign++;
       // The tween that brings sign up to the award count unlocks the continue click. With 3
       // items, that is the third completion.
       if (sign == _model.BattelAward.award.Count)
       {
           Text_finish_continue.SetActive(true);
           listener.enabled = true;
       }
   });
                    SuperTween.Instance.SetTag(id, "Battle_tag");
                    _itemList.Add(go);
                }
            }
        }


        void ClosePanel(GameObject go)
        {
            // Clears the head cells' experience tweens before the panel is closed.
            SuperTween.Instance.RemoveWithTag("FinishViewOver", false);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.BattleResultWinner);

            JoinFansViewModel model = new JoinFansViewModel();
            model.closeCallback = AfterJoinFansView;
            model.levelConfig = _model.LevelData;
            JoinFansManager.OpenJoinFansOrShopScoreView(model);
        }

        void AfterJoinFansView()
        {
            Action<bool> callBack = value =>
            {
                ChapterInfoModel model = new ChapterInfoModel(_model.LevelData.chapter_id, CampaignDataManager.Instance.CurChapterDiffType);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.chapter, model, value);
            };

            // If avg_id has a second entry other than 0, that story plays first and its result is
            // passed to the chapter callback. Otherwise the chapter panel opens with false.
            if (_model.LevelData.avg_id.Length > 1 && _model.LevelData.avg_id[1] != 0)
            {
                AvgStoryPlayer.Instance.Play(_model.LevelData.avg_id[1], false, callBack, levelId: _model.LevelData.ID);
            }
            else
            {
                callBack(false);
            }
        }

        void Dispose()
        {
            // Spawned items and heads are destroyed and their lists emptied, so a later Open
            // starts with no leftovers.
            for (int i = 0; i < _itemList.Count; i++)
            {
                UnityEngine.Object.Destroy(_itemList[i]);
            }
            _itemList.Clear();

            for (int i = 0; i < _headList.Count; i++)
            {
                UnityEngine.Object.Destroy(_headList[i]);
            }
            _headList.Clear();
        }


    }
}
