/*
 * Result popup shown after winning a beach festival battle. Awake sets the win text from seashore
 * event row 7, makes a click anywhere on the panel continue, and builds a goods icon under each
 * award slot. Open shows the model's RetAward items and hides unused slots. Continuing first moves
 * the battle's last attacking role away, then reopens the beach view and closes this alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalvonia.game.common.ui;
using UI = UnityEngine.UI;
using jalvonia.game.common.manager;
using game.common.ui.events;
using Assets.Scripts.lib.gameObjectFactory;
using game.common;
using game.modules.operateactivity.oabeachestival;
using jalvonia.game.common.network;
using MsgPb;
using game.data;
using game.common.info.data;
using game.modules.operateactivity.oabeachfestival.model;
using game.modules.battle;
using UnityEngine;

namespace game.modules.operateactivity.oabeachfestival
{
    public class BeachFestivalBattleWinView : ViewBase
    {
        [UIList("Image_jl_0", 1, 2)]
        List<Transform> _awardTransforms;
        /// <summary>
        /// Parallel to _awardTransforms: index i in both lists is the same slot.
        /// </summary>
        List<UIItemHead> _itemList;
        [UIChild("Text_nr")]
        UI.Text _desText;
        BeachFestivalBattleWinModel _model;

        public BeachFestivalBattleWinView()
        {
  
        }
        void Awake()
        {
            this.InitAllChildren();
            _desText.text = TextCsv.Load(StaticData.GetData<ActivitySeashoreEventObj>(7).battle_win_text);
            // Registered on the root object, so a click anywhere on the popup continues.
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
            // E.g. with two slots and one award entry, slot 0 shows the item and slot 1 is hidden.
            for (int i=0;i<_awardTransforms.Count;i++)
            {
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
        /// <summary>
        /// Only acts when a battle process controller exists and reports a last attacker; the
        /// controller is treated as the PVE kind.
        /// </summary>
        private void HideLastHitRole()
        {
            if (BattleManager.Instance.battleProcessController != null)
            {
                BattleRole lastHitBattleRole = (BattleManager.Instance.battleProcessController as BattlePveProcessController).GetLastAttackBattleRole();
                if (lastHitBattleRole != null)
                {
                    // The role is moved to a far-off local position rather than being deactivated
                    // or destroyed.
                    lastHitBattleRole.transform.localPosition = new Vector3(10000f, 10000f, 0f);
                }
            }
        }
        void onContinueClick(GameObject go)
        {
            HideLastHitRole();
            BeachFestivalManager.Instance.OpenBeachView(false);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.BeachFestivalBattleWinView);
        }
    }
}
