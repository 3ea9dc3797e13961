/*
 * Shows the vitality reward tab: the current vitality, a SuperList of reward tiers and a one-key
 * claim button. RefreshUI reloads the list from TournamentManager and enables the button when any
 * tier is reached but not yet claimed. It runs on open, after a one-key claim, and on each
 * AwardRefreshUI event, which UITournamentAwardItemCell dispatches after a single claim. A
 * successful one-key reply records the claimed IDs in TournamentInfo.vitalityId and opens the
 * goods panel.
 */
using game.common.ui.events;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.network;
using utils;
using game.common;
using game.modules.battle.tournament.view;
using MsgPb;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using game.common.info.data;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.Tournament.element 
{
    public class UITournamentAwardIntegralView : MonoBehaviour 
    {
        [UIChildAttribute("btn_yjlq")]
        private GameObject btn_yjlq = null;
        [UIChildAttribute("Text_hyd_num")]
        private Text Text_hyd_num = null;
        [UIChildAttribute("ScrollView")]
        private SuperList _superList = null;

        private bool _canOneKey = false;

        public UITournamentAwardIntegralView() 
        {
        }

        void Awake() {
            this.InitAllChildren();

            UIEventListener.Get(this.btn_yjlq).onClick = this.ClickHandler;
            // The button starts without the grey mask; RefreshUI sets its real state.
            UiUtils.SetGaryMaskMaterial(this.btn_yjlq, false);

            EventBus.Instance.Add("AwardRefreshUI", RefreshUI);
        }

        void OnDestroy()
        {
            // Removes the handler added in Awake so the event bus no longer calls a destroyed
            // view.
            EventBus.Instance.Remove("AwardRefreshUI", RefreshUI);
        }
        private void ClickHandler(GameObject obj) 
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // A greyed button still receives clicks; the request is sent only when RefreshUI found
            // something to claim.
            if (_canOneKey)
            {
                RqRoomGetVitalityAllAward ra = new RqRoomGetVitalityAllAward();
                DOAService.Instance.CallRemote(Command.REQ_ROOMGETVITALITYRALLAWARD, ra, Command.RET_ROOMGETVITALITYRALLAWARD, RetAward);
            }
        }

        private void RetAward(byte[] msg)
        {
            RetRoomGetVitalityAllAward rr = msg.DeSerialize<RetRoomGetVitalityAllAward>();
            if (rr.retcode == 0)
            {
                // The IDs are appended to the shared TournamentInfo so other views see those tiers
                // as claimed.
                foreach (var b in rr.vitalityId)
                {
                    TournamentManager.Instance.TournamentInfo.vitalityId.Add(b);
                }
                List<ItemData> ida = new List<ItemData>();
                foreach (var obj in rr.retAward)
                {
                    ida.Add(new ItemData(obj.itemid, obj.num));
                }
                UIAcquireGoodsModel ua = new UIAcquireGoodsModel();
                ua.itemList = ida;
                ua.dataType = DataType.ITEM;
                DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.acquireGoods, ua);
                EventBus.Instance.Dispatch("ExtraAwardChange");
                RefreshUI(null);
            }
            else
            {
                SuperDebug.LogError("一键领取积分奖励错误");
            }
        }

        public void OpenView(bool value) 
        {
            this.gameObject.SetActive(value);
            if (!value)
            {
                return;
            }
            // The vitality text is set only on open, not in RefreshUI.
            Text_hyd_num.text = TournamentManager.Instance.TournamentInfo.vitality.ToString();

            RefreshUI(null);
        }

        public void RefreshUI(SimpleEvent se)
        {
            var list = TournamentManager.Instance.GetIntergralStaticData();
            _superList.SetData(list);
            _canOneKey = false; // 是否可以一键奖励
            // Null entries are skipped. A tier counts when its totalIntragel is at or below
            // vitality and IsGet is false; for example, vitality 120 with unclaimed tiers 100 and
            // 150 enables the button through the 100 tier.
            foreach (var obj in list)
            {
                if (obj != null)
                {
                    if (obj.totalIntragel <= TournamentManager.Instance.TournamentInfo.vitality && !obj.IsGet)
                    {
                        _canOneKey = true;
                        break;
                    }
                }
            }
            EventBus.Instance.Dispatch("RefreshRed");
            // Mask 0 is used when a claim is possible and 1 otherwise.
            UiUtils.SetGaryMask(this.btn_yjlq, _canOneKey ? 0 : 1);
        }
    }
}
