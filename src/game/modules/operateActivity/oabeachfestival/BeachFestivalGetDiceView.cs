/*
 * Lists the dice-award tasks from its model: claimable first, then unreached, then claimed, each
 * group ordered by index. It listens for the claim event sent by its list cells. When one arrives
 * it marks that entry claimed, redraws the list and sends a red-dot event, 1 while any entry is
 * still claimable and 0 otherwise.
 */
using game.modules.operateactivity.oabeachestival;
using Assets.Scripts.lib.eventBus;
using game.modules.operateactivity.oabeachfestival.model;
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;
using game.modules.album;
using jalvonia.game.common.network;
using game.modules.fashion;
using jalvonia.game.common.manager;
using game.common;

namespace game.modules.operateactivity.oabeachfestival
{
    public class BeachFestivalGetDiceView : ViewBase
    {
        [UIChild("Image_email_close")]
        private GameObject _closeButton;
        [UIChild("Panel_fanwei")]
        private SuperList _superList;
        [UIChild("Image_item")]
        private GameObject _imageItem;

        private BeachFestivalGetDiceModel _model;

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(_closeButton).onClick = onCloseClick;
        }

        private void Start()
        {
            _imageItem.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            this._model = model as BeachFestivalGetDiceModel;

            // Added on each Open and removed in onCloseClick.
            EventBus.Instance.Add("BEACH_GETDICEVIEW_REFRESHTASK", onRefreshTask);

            SetData();
        }

        private void SetData()
        {
            // The list stays hidden while it is sorted in place and refilled, and is shown again
            // once filled.
            _superList.gameObject.SetActive(false);

            // Worked order for award states: x=1, y=0 puts x first; x=2, y=1 puts y first; x=0,
            // y=2 puts x first. The result is 1, then 0, then 2, with equal states ordered by
            // ascending index.
            _model.AwardList.Sort((AwardUnit x,AwardUnit y)=> {
                if (x.award_state != y.award_state)
                {
                    if (x.award_state > y.award_state)
                    {
                        if (x.award_state == 1) return -1;
                        return 1;
                    }
                    else {
                        if (x.award_state == 1) return -1;
                        if (y.award_state == 1) return 1;
                        return -1;
                    }
                }
                return x.index.CompareTo(y.index);
            });

            _superList.Init<BeachFestivalGetDiceItem>();
            _superList.SetData(_model.AwardList);
            _superList.gameObject.SetActive(true);
        }

        private void onRefreshTask(SimpleEvent e)
        {
            // The index comes from the server reply forwarded by the cell. Only the first entry
            // with that index is changed.
            int _index = (int)e.data[0];
            for (var i = 0; i < _model.AwardList.Count; i++)
            {
                if (_model.AwardList[i].index == _index)
                {
                    _model.AwardList[i].award_state = 2;
                    break;
                }
            }
            SetData();
            // data is set only inside the loop, and only when a claimable entry remains, so the
            // check below sends 0 when none was found.
            SimpleEvent e_dot = new SimpleEvent("BEACH_GETDICE_REDDOT");
            for(var i=0;i < _model.AwardList.Count;i++)
            {
                if(_model.AwardList[i].award_state == 1)
                {
                    e_dot.data = new object[] { 1 };
                    EventBus.Instance.Dispatch(e_dot);
                    break;
                }
            }
            if(e_dot.data == null)
            {
                e_dot.data = new object[] { 0 };
                EventBus.Instance.Dispatch(e_dot);
            }
        }

        private void onCloseClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            EventBus.Instance.Remove("BEACH_GETDICEVIEW_REFRESHTASK", onRefreshTask);

            Back();
        }
    }
}
