/*
 * Shows the player's own ladder record: wins and losses, score, rank, a description of the game
 * rule, and the list of rounds in reverse order. Each time the view is enabled it asks
 * RoundRecordControl for the record. Start binds the list to UIDWAWDSCDuelRecord cells and redraws
 * whenever "LadderManager:RoundRecordChanged" arrives. Every redraw reads the control's current
 * values.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.lib.superList;

namespace game.modules.ladder.ui
{
    public class UIDWAMyRecord : LadderControlBase
    {
        [UIChildAttribute("RoundView")]
        public SuperList mRecordView;
        [UIChildAttribute("Text_zrsc_label")]
        public UnityEngine.UI.Text mTxtLabel;
        [UIChildAttribute("Text_zrsc_zj")]
        public UnityEngine.UI.Text mTxtZJ;
        [UIChildAttribute("Text_zrsc_zj_num")]
        public UnityEngine.UI.Text mTxtZJNum;
        [UIChildAttribute("Text_zrsc_jf")]
        public UnityEngine.UI.Text mTxtJF;
        [UIChildAttribute("Text_zrsc_jf_num")]
        public UnityEngine.UI.Text mTxtJFNum;
        [UIChildAttribute("Text_zrsc_pm")]
        public UnityEngine.UI.Text mTxtPM;
        [UIChildAttribute("Text_zrsc_pm_num")]
        public UnityEngine.UI.Text mTxtPMNum;
        [UIChildAttribute("Text_zrsc_zt")]
        public UnityEngine.UI.Text mTxtZT;
        [UIChildAttribute("Text_zrsc_zt_num")]
        public UnityEngine.UI.Text mTxtZTNum;

        public UIDWAMyRecord()
        {

        }

        void Awake()
        {
            this.InitAllChildren();

            mTxtLabel.text = LadderManager.GetText("dwa_currency_86");
            mTxtZJ.text = LadderManager.GetText("dwa_currency_87");
            mTxtJF.text = LadderManager.GetText("dwa_currency_88");
            mTxtPM.text = LadderManager.GetText("dwa_currency_89");
            mTxtZT.text = LadderManager.GetText("dwa_currency_90");
        }

        void Start()
        {
            // The list cells have to be bound before the first Refresh passes data to the list.
            mRecordView.Init<UIDWAWDSCDuelRecord>();
            AddEventBusListener("LadderManager:RoundRecordChanged",
                (e) =>
                {
                    Refresh();
                });
            Refresh();
        }

        /// <summary>
        /// On first activation Unity calls OnEnable before Start, so the request goes out before
        /// the listener is added. The Refresh in Start shows whatever the control already holds.
        /// </summary>
        void OnEnable()
        {
            RequestRecord();
        }

        public void RequestRecord()
        {
            LadderManager.Instance.RoundRecordControl.ReqLadderRoundRecord();
        }

        void Refresh()
        {
            var control = LadderManager.Instance.RoundRecordControl;

            mTxtZJNum.text = LadderManager.GetText("dwa_currency_28", control.Win, control.Lose);
            mTxtJFNum.text = control.Score.ToString();
            mTxtPMNum.text = control.Rank.ToString();

            // Cleared first, so a rule of 0 or a rule with no static data shows a blank.
            mTxtZTNum.text = string.Empty;

            if (control.GameRule != 0)
            {
                var data = StaticData.GetData<DwaBattlePatternObj>(control.GameRule);
                if (data != null)
                {
                    mTxtZTNum.text = LadderManager.GetText(data.desc);
                }
            }

            // Copies the round list before reversing it, so the control's own RoundList keeps its
            // order; rounds r1, r2, r3 are listed as r3, r2, r1.
            List<LadderRound> list = new List<LadderRound>();
            list.AddRange(control.RoundList);
            list.Reverse();
            mRecordView.SetData(list);
        }
    }
}
