/*
 * Tab page of the total-recharge activity. Open requests the activity info. The callback sets the
 * description and time texts, sorts the units, fills the SuperList of UIOARechargeCell rows, and
 * updates this tab's red dot. The recharge button opens the charge view.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.common.ui;
using game.modules.operateActivity;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oarecharge
{
    public class UIOARechargeView : OATabPageBase
    {
        [UIChild("Image_list_fanwei")]
        public SuperList mItems;

        [UIChild("Text_time_num")]
        public Text TxtTime;
        [UIChild("Text_introduction")]
        public Text TxtDesc;

        [UIChild("Button_recharge")]
        public GameObject BtnGM;
        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.BtnGM).onClick += this.OnGMClicked;
        }

        private void OnGMClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, false);
        }

        private void Start()
        {
            // The list's cell type is registered in Start.
            mItems.Init<UIOARechargeCell>();
        }

        public override void Open(MsgPb.DynamicActivityId oAId)
        {
            base.Open(oAId);
            // The callback is given to ReqOAInfo, which comes from OATabPageBase.
            ReqOAInfo((msg) =>
            {
                TxtDesc.text = msg.activity_desc;
                TxtTime.text = msg.time_desc;
                msg.units.Sort((MsgPb.AwardUnit u1, MsgPb.AwardUnit u2) =>
                {
                    //排序规则：可以领取在最上面 未完成排第2，已领取 排倒数第1
                    int state1 = u1.award_state ^ 1; //0变成1 1变成0 2变成3
                    int state2 = u2.award_state ^ 1;
                    // Ascending order of the XOR keys puts state 1 (key 0) first, then 0 (key 1),
                    // then 3 (key 2), then 2 (key 3).
                    if (state1 != state2)
                    {
                        return state1 - state2;
                    }
                    // Units with the same state are ordered by ascending right, the target shown
                    // in each row.
                    return u1.right - u2.right;
                });
                mItems.SetData(msg.units);
                CheckRedPoint(msg);
            });
        }

        private void CheckRedPoint(MsgPb.RetDynamicActivity msg)
        {
            // The tab's red dot is turned on as soon as any unit has state 1, and off if none
            // does.
            for (int i = 0; i < msg.units.Count; i++)
            {
                MsgPb.AwardUnit data = msg.units[i];
                if (data.award_state == 1)
                {
                    OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, true);
                    return;
                }
            }
            OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, false);
        }
    }
}
