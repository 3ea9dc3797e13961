/*
 * Tab page that shows a list of box cells. Open hides every cell, takes the title from cached
 * activity data and calls ReqData. ReqData asks the manager for the activity info, puts each
 * returned AwardUnit into the cell at its index and restarts a per-second countdown. Cells call
 * ReqData again after a purchase, so the list and the countdown reload together.
 */
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.modules.operateActivity;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oacandies
{
    public class UIOACandiesBoxView : OATabPageBase
    {
        [UIChild("Text_time_num")]
        public Text TimeNum;
        [UIList("Panel_box", 1, 3, false)]
        public List<UIOACandiesBoxCell> Awards;
        [UIChild("Text_title")]
        public Text txtTitle;

        /// <summary>
        /// Remaining seconds, shown and lowered once a second by CD.
        /// </summary>
        public int cd;

        void Awake()
        {
            this.InitAllChildren();
        }

        void Start()
        {
            // Done in Start so each cell gets its buy handler once, after Awake has bound the
            // list.
            for(int i = 0; i < Awards.Count; i++)
            {
                Awards[i].Init(this);
            }

        }

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);

            for (int i = 0; i < Awards.Count; i++)
            {
                Awards[i].Set(null);
            }

            OAData data = OperateActivityManager.Instance.GetOAData(m_selfOAId, true);
            if (data != null && data.specialUnit != null)
            {
                txtTitle.text = data.specialUnit.title ?? string.Empty;
            }

            ReqData();
        }

        public void ReqData()
        {
            OperateActivityManager.Instance.ReqOAInfo(m_selfOAId, (msg) =>
            {
                if (msg.ret_code == 0)
                {
                    for (int i = 0; i < msg.units.Count; i++)
                    {
                        AwardUnit unit = msg.units[i];
                        // Units whose index has no cell are skipped; cells that get no unit stay
                        // hidden from Open.
                        if (unit.index < Awards.Count)
                        {
                            Awards[(int)unit.index].Set(unit);
                        }
                    }

                    this.cd = msg.count_down;

                    // Cancels the running countdown first, so repeated ReqData calls do not stack
                    // several ticking invokes.
                    CancelInvoke();
                    InvokeRepeating("CD", 0, 1);
                }
            });
        }

        override public void Close()
        {
            base.Close();
            CancelInvoke();
        }

        /// <summary>
        /// Displays before lowering, and stops itself on the tick that shows 0.
        /// </summary>
        void CD()
        {
            TimeNum.text = TimeUtils.SecondsToDHHMMSS(cd);
            if (cd <= 0)
            {
                CancelInvoke("CD");
                return;
            }
            cd--;
        }
    }
}
