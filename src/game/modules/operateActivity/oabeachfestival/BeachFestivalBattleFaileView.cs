/*
 * Result popup shown after losing a beach festival battle. Awake sets the lose text from seashore
 * event row 7, makes a click anywhere on the panel continue, and builds a goods icon under each
 * award slot. Open shows the awards from the model's RetAward and hides unused slots. Continuing
 * reopens the beach view and closes this alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalvonia.game.common.ui;
using UI = UnityEngine.UI;
using jalvonia.game.common.manager;
using game.common.ui.events;
using game.modules.operateactivity.oabeachfestival.model;
using Assets.Scripts.lib.gameObjectFactory;
using game.common;
using game.modules.operateactivity.oabeachestival;
using jalvonia.game.common.network;
using MsgPb;
using game.data;
using game.common.info.data;
using game.modules.battle;
using game.modules.operateactivity.oabeachfestival;
using UnityEngine;

namespace game.modules.operateactivity.oabeachfestival
{
    public class BeachFestivalBattleFaileView : ViewBase
    {
        [UIList("Image_jl_0", 1, 2)]
        List<Transform> _awardTransforms;
        /// <summary>
        /// Filled in Awake in slot order, parallel to _awardTransforms.
        /// </summary>
        List<UIItemHead> _itemList;
        [UIChild("Text_nr")]
        UI.Text _desText;
        /// <summary>
        /// The loss popup uses the win model type; only its RetAward is read.
        /// </summary>
        BeachFestivalBattleWinModel _model;

        public BeachFestivalBattleFaileView()
        {
  
        }
        void Awake()
        {
            this.InitAllChildren();

            _desText.text = TextCsv.Load(StaticData.GetData<ActivitySeashoreEventObj>(7).battle_lose_text);

            // The handler sits on the view's own root object, so the whole popup acts as the
            // continue button.
            UIEventListener.Get(gameObject).onClick = onContinueClick;

            _itemList = new List<UIItemHead>();

            for (int i = 0; i < _awardTransforms.Count; i++)
            {
                GameObject itemGameObject = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefab.prefab", null, true);
                itemGameObject.transform.SetParent(_awardTransforms[i], false);
                _itemList.Add(itemGameObject.AddComponent<UIItemHead>());
            }

        }
        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            _model = model as BeachFestivalBattleWinModel;
            for (int i=0;i<_awardTransforms.Count;i++)
            {
                // Only as many slots as there are award entries are shown; e.g. one award shows
                // the first slot and hides the rest.
                if (i<_model.RetAward.item_awards.Count)
                {
                    _awardTransforms[i].gameObject.SetActive(true);
                    _itemList[i].SetItemInfo(new game.common.info.data.ItemData(_model.RetAward.item_awards[i].item_id, _model.RetAward.item_awards[i].num), true, true);
                }
                else
                {
                    _awardTransforms[i].gameObject.SetActive(false);
                }
            }
        }

        void onContinueClick(GameObject go)
        {
            BeachFestivalManager.Instance.OpenBeachView(false);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.BeachFestivalBattleFaileView);
        }
    }
}
