/*
 * Shows one contestant row in the wager list and lets the player stake on that contestant. The
 * list hands each row a LadderBetUnit through SetData, and Refresh redraws the row from that
 * entry, the ladder manager's stake config and its bet list. The rank highlight effects and the
 * staked marker are single instances owned by the enclosing UIDWAWagerPrefab, which this row finds
 * in Start. Refresh moves those instances under its own children, so whichever row refreshed last
 * with a given rank or marker holds that instance. The two buttons send a stake request, and
 * BetRetProcess turns known failure codes into alerts.
 */
using Assets.Scripts.lib.superList;
using AssemblyCSharp;
using game.common.ui.events;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.ladder.ui
{
    public class UIDWAWagerCell: SuperListCell
    {
        #region 成员变量
        [UIChildAttribute("Text_num_title")]
        public Text mTxtText_num_title;
        [UIChildAttribute("Text_user_name")]
        public Text mTxtText_user_name;
        [UIChildAttribute("Text_user_lv")]
        public Text mTxtText_user_lv;
        [UIChildAttribute("Text_slzj")]
        public Text mTxtText_slzj;
        [UIChildAttribute("Text_slzj_num")]
        public Text mTxtText_slzj_num;
        [UIChildAttribute("Text_zdl")]
        public Text mTxtText_zdl;
        [UIChildAttribute("Text_zdl_num")]
        public Text mTxtText_zdl_num;
        [UIChildAttribute("Text_dgcs")]
        public Text mTxtText_dgcs;
        [UIChildAttribute("Text_dgcs_num")]
        public Text mTxtText_dgcs_num;
        [UIChildAttribute("Text_pl")]
        public Text mTxtText_pl;
        [UIChildAttribute("Text_pl_num")]
        public Text mTxtText_pl_num;
        [UIChildAttribute("Text_pt_money_num")]
        public Text mTxtText_pt_money_num;
        [UIChildAttribute("Text_gj_money_num")]
        public Text mTxtText_gj_money_num;
        [UIChildAttribute("Image_one_title_eff_root")]
        public GameObject mImgImage_one_title_eff_root;
        [UIChildAttribute("Image_one_title")]
        public Image mImgImage_one_title;
        [UIChildAttribute("Image_hero")]
        public Image mImgImage_hero;
        [UIChildAttribute("Image_pt_money")]
        public Image mImgImage_pt_money;
        [UIChildAttribute("btn_pt")]
        public Image mImgbtn_pt;
        [UIChildAttribute("Image_gj_money")]
        public Image mImgImage_gj_money;
        [UIChildAttribute("btn_gj")]
        public Image mImgbtn_gj;
        [UIChildAttribute("Image_icon_yxz")]
        public Image mImgImage_icon_yxz;
        
        /// <summary>
        /// These are the same children as mImgbtn_pt and mImgbtn_gj, bound a second time as Button.
        /// Refresh hides them through the Image fields, while clicks are wired through these.
        /// </summary>
        [UIChildAttribute("btn_pt")]
        public Button mBtnbtn_pt;
        [UIChildAttribute("btn_gj")]
        public Button mBtnbtn_gj;

        /// <summary>
        /// Holds the row data set by SetData. It stays null until the list assigns a row, and
        /// Refresh draws nothing while it is null.
        /// </summary>
        private LadderBetUnit BetData;
        /// <summary>
        /// Holds the owner of the shared effect instances, found in Start. While it is null,
        /// Refresh skips every effect move.
        /// </summary>
        private UIDWAWagerPrefab rootPrefab;
        
        #endregion

        #region unity interface
        private void Awake()
        {
            this.InitAllChildren();
            // The listeners are added with +=, and Awake runs once per component, so each button
            // gets one handler from this row.
            UIEventListener.Get (this.mBtnbtn_pt.gameObject).onClick += OnBtnbtn_ptClicked;
            UIEventListener.Get (this.mBtnbtn_gj.gameObject).onClick += OnBtnbtn_gjClicked;
        }
        
        #endregion
        
        #region super list protocol
        /// <summary>
        /// Refresh can run here before Start has found rootPrefab, so the first draw may place no
        /// effects; Start refreshes again once the parent is known. Data of any other type becomes
        /// null, and Refresh then leaves the row as it was.
        /// </summary>
        public override bool SetData(object _data)
        {
            BetData = _data as LadderBetUnit;
            Refresh();
            return base.SetData(_data);
        }
        #endregion
        
        #region private methods
        void Start()
        {
            rootPrefab = GetComponentInParent<UIDWAWagerPrefab>();
            Refresh();
        }

        void Refresh()
        {
            if (BetData != null)
            {
                // The hero picture comes from the UserHeadObj entry keyed by user_icon. An unknown
                // key falls back to a common background image.
                UserHeadObj obj = StaticData.GetData<UserHeadObj>(BetData.user_icon);
                if (obj != null)
                {
                    TextureUtil.SetImageWithPng(mImgImage_hero.gameObject, obj.user_head_icon, GameUIPath.GoodsIcon,
                        delegate()
                        {
                            this.mImgImage_hero.SetNativeSize();
                        });
                }
                else
                {
                    TextureUtil.SetImageWithPng(mImgImage_hero.gameObject, "head_1_bg", GameUIPath.Common, null);
                }
                
                // Ranks 0, 1 and 2 each get their own color and the matching effect from the
                // parent. Any other rank is white and gets no effect.
                if (BetData.rank == 0)
                {
                    mTxtText_num_title.color = ColorConst.OrangeColor;
                    if (rootPrefab != null)
                    {
                        // GetEffNum returns one shared object per rank, so reparenting it here
                        // takes it away from whichever row held it before.
                        var eff = rootPrefab.GetEffNum(BetData.rank);
                        if (eff != null)
                        {
                            eff.transform.SetParent(mImgImage_one_title_eff_root.transform, false);
                            eff.transform.localPosition = Vector3.zero;
                        }
                    }
                }
                else if (BetData.rank == 1)
                {
                    mTxtText_num_title.color = ColorConst.PurpleColor;
                    if (rootPrefab != null)
                    {
                        var eff = rootPrefab.GetEffNum(BetData.rank);
                        if (eff != null)
                        {
                            eff.transform.SetParent(mImgImage_one_title_eff_root.transform, false);
                            eff.transform.localPosition = Vector3.zero;
                        }
                    }
                }
                else if (BetData.rank == 2)
                {
                    mTxtText_num_title.color = ColorConst.BlueColor;
                    if (rootPrefab != null)
                    {
                        var eff = rootPrefab.GetEffNum(BetData.rank);
                        if (eff != null)
                        {
                            eff.transform.SetParent(mImgImage_one_title_eff_root.transform, false);
                            eff.transform.localPosition = Vector3.zero;
                        }
                    }
                }
                else
                {
                    mTxtText_num_title.color = ColorConst.WhiteColor;
                }
                // Hides the effect root for rank 3 and up, so an effect last parented under this
                // row is not seen once the row shows a lower rank.
                mImgImage_one_title_eff_root.SetActive(BetData.rank == 0 || BetData.rank == 1 || BetData.rank == 2);

                mImgImage_one_title.gameObject.SetActive(false);
                mTxtText_num_title.gameObject.SetActive(true);
                // Rank is zero-based in the data and shown one-based, so rank 0 is passed on as 1.
                mTxtText_num_title.text = LadderManager.GetText("dwa_currency_64", BetData.rank + 1);
                mTxtText_user_name.text = BetData.name;
                mTxtText_user_lv.text = string.Format(TextCsv.Load("UI_ArenaTheirRanks_4") + "{0}", BetData.user_lv);
                mTxtText_slzj_num.text = LadderManager.GetText("dwa_currency_28", BetData.win_cnt, BetData.los_cnt);
                mTxtText_zdl_num.text = BetData.power.ToString();
                mTxtText_dgcs_num.text = LadderManager.GetText("dwa_currency_65", BetData.champion_cnt);
                // bet_rate is stored times 100, so 150 shows as "1.50". Zero shows a fixed text
                // entry instead of a number.
                if (BetData.bet_rate == 0)
                {
                    mTxtText_pl_num.text = TextCsv.Load("UI_Common_Text_146");
                }
                else
                {
                    mTxtText_pl_num.text = string.Format("{0:F2}", BetData.bet_rate / 100.0f);
                }

                DwaBasicObj config = LadderManager.Instance.BasicConfigs;
                if (config != null)
                {
                    var unit = LadderManager.GetText("UI_currency_unit");
                    // Amounts under 100000 show in full. Larger ones are divided by 10000 and get
                    // the unit text, so 150000 becomes 15 followed by the unit.
                    mTxtText_pt_money_num.text =  config.stake_min < 100000 ? config.stake_min+ "" : config.stake_min / 10000 + unit;
                    mTxtText_gj_money_num.text = config.stake_max < 100000 ? config.stake_max+ "" : config.stake_max / 10000 + unit;
                }
                else
                {
                    mTxtText_pt_money_num.text = "???";
                    mTxtText_gj_money_num.text = "???";
                }

                // Betted looks at the whole bet list, not this row. Once any entry is flagged,
                // every row hides its stake buttons and amounts.
                bool bet = Betted();
                mImgImage_gj_money.gameObject.SetActive(!bet);
                mImgImage_pt_money.gameObject.SetActive(!bet);
                mTxtText_pt_money_num.gameObject.SetActive(!bet);
                mTxtText_gj_money_num.gameObject.SetActive(!bet);
                mImgbtn_pt.gameObject.SetActive(!bet);
                mImgbtn_gj.gameObject.SetActive(!bet);

                // The placed-stake effect is also a single shared instance and ends up under the
                // backed contestant's row.
                if (bet && BetData.flag == 1 && rootPrefab != null)
                {
                    var eff = rootPrefab.GetXiaZhu();
                    if (eff != null)
                    {
                        eff.transform.SetParent(mImgImage_icon_yxz.transform, false);
                        eff.transform.localPosition = Vector3.zero;
                    }
                }
                // The marker shows only on a row whose own entry has flag 1, and only while Betted
                // is true.
                mImgImage_icon_yxz.gameObject.SetActive(bet && BetData.flag == 1);
            }
        }

        /// <summary>
        /// Returns true as soon as one entry in the manager's bet list has flag 1. A null or empty
        /// list gives false.
        /// </summary>
        private bool Betted()
        {
            bool result = false;
            var list = LadderManager.Instance.Bet.List;
            if (list == null)
            {
                return result;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].flag == 1)
                {
                    return true;
                }
            }
            return false;
        }

        private void OnBtnbtn_ptClicked(GameObject go)
        {
            // The pt button sends 0 as the second argument and the gj button sends 1. Their
            // amounts, shown by Refresh, are stake_min and stake_max.
            LadderManager.Instance.ReqBet(BetData, 0, BetRetProcess);
        }

        private void OnBtnbtn_gjClicked(GameObject go)
        {
            LadderManager.Instance.ReqBet(BetData, 1, BetRetProcess);
        }

        /// <summary>
        /// Codes 1, 2 and 3 each show a text alert. Any other code, including 0, shows nothing
        /// here.
        /// </summary>
        private void BetRetProcess(RetLadderBet msg)
        {
            switch (msg.ret_code)
            {
                case 1:
                    AlertPup.Instance().AlertOfTextID("Tips_gold_lack_1");
                    break;
                case 2:
                    AlertPup.Instance().AlertOfTextID("dwa_currency_58");
                    break;
                case 3:
                    AlertPup.Instance().AlertOfTextID("dwa_currency_59");
                    break;
            }
        }
        
        #endregion
    }
}
