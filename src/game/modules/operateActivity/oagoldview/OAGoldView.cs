/*
 * Shows a reward list for the consume-money activity. OAGoldCell reuses OADiamondCell and changes
 * only the description text, built from unit.right, and the activity ID. OAGoldView requests the
 * activity data on Open, sorts the units and fills the list. It turns the tab red dot on when any
 * unit has award_state 1.
 */
using Assets.Scripts.lib.superList;
using game.common.manager;
using game.common.ui.events;
using game.modules.operateActivity;
using MsgPb;
using System;
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.operateactivity.oagoldview
{
    public class OAGoldCell : game.modules.operateactivity.oadiamondview.OADiamondCell
    {
        protected override string getAwardDesc()
        {
            return TextCsv.Load("UI_dynamic_text_1", unit.right);
        }

        protected override DynamicActivityId GetActivityID()
        {
            return DynamicActivityId.DynamicActivity_consume_money;
        }
    }

    public class OAGoldView : OATabPageBase
    {
        [UIChild("Image_list_fanwei")]
        public SuperList sList;
        [UIChild("Text_time_num")]
        public Text txtTime;
        [UIChild("Text_introduction")]
        public Text txtDesc;

        void Awake()
        {
            this.InitAllChildren();
        }

        void Start()
        {
            sList.Init<OAGoldCell>();
        }

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);

            OperateActivityManager.Instance.ReqOAInfo(m_selfOAId, (RetDynamicActivity msg) =>
            {
                txtTime.text = msg.time_desc;
                txtDesc.text = msg.activity_desc;
                msg.units.Sort((u1, u2) =>
                    {
                        // XOR with 1 swaps states 0 and 1 (and 2 with 3), so award_state 1 sorts
                        // first and 0 next, with ties ordered by right ascending; states 0, 1 and
                        // 2 get keys 1, 0 and 3.
                        int t1 = u1.award_state ^ 1;
                        int t2 = u2.award_state ^ 1;
                        if (t1 != t2)
                        {
                            return t1 - t2;
                        }
                        return u1.right - u2.right;
                    });
                sList.SetData(msg.units);
                CheckRedPoint(msg);
            });
        }

        private void CheckRedPoint(RetDynamicActivity msg)
        {
            // Stops at the first unit with award_state 1; only if there is none is the red dot
            // cleared.
            for (int i = 0; i < msg.units.Count; ++i)
            {
                AwardUnit unit = msg.units[i];
                if (unit.award_state == 1)
                {
                    OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, true);
                    return;
                }
            }
            OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, false);
        }
    }
}
