/*
 * Runs the fund-welfare tab. It requests the activity data and reads a buyer count and a
 * claimed-reward bitmask from the reply's extra parameters. It then rolls the count onto the digit
 * counter and rebuilds the reward list from the NationalWelfareObj table. Previous values are kept
 * so that replies with no change skip the animation and the rebuild. Data is requested on Open,
 * after a successful claim, when the server flags this activity's red state while OAView.State is
 * 1, and every 30 seconds from Update while no request is pending; Open registers the notification
 * handler and Close removes it.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common.manager;
using game.common.ui.events;
using game.modules.operateActivity.OAPanleAndList;
using game.modules.share;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
namespace game.modules.operateActivity
{
    public class OAFundWelfarePage : OATabPageBase
    {
        /// <summary>
        /// Members index ret.extra_param by position: GetState is entry 0, BuyPeopleCount entry 1.
        /// </summary>
        private enum ExtraParam
        {
            GetState,
            BuyPeopleCount,
        }

        private RetDynamicActivity m_ret;
        private bool m_isHaveLastData;
        private int m_lastBuyCount;
        private int m_lastState;
        private int m_nowBuyCount;
        private int m_nowState;

        [UIChild("Panel_numberList")]
        private OAFundWelfareErnie m_ernie;

        [UIChild("Button_buy")]
        private GameObject m_btnBuy;
        [UIChild("Button_alreadyBuy")]
        private GameObject m_btnAlreadyBuy;

        private List<OAListCellData> m_cellDatas;
        [UIChild("Panel_superList")]
        private SuperList m_superList;

        /// <summary>
        /// Table ID of the reward being claimed, read back in GetAwardSucceed to look up which
        /// rewards to show.
        /// </summary>
        private int m_nowGetId;

        private float m_timer;
        private float m_changeDuration = 1f;
        private float m_interval = 30f;
        /// <summary>
        /// True from ReqData until the reply arrives; the poll timer in Update is paused meanwhile.
        /// </summary>
        private bool m_isReqing;

        private void Awake()
        {
            this.InitAllChildren();

            PointerClickComponent.Get(m_btnBuy).OnClick = IWantBuy;
        }

        /// <summary>
        /// 我想买
        /// </summary>
        private void IWantBuy(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Asks the activity view to switch to the fund activity tab.
            EventBus.Instance.Dispatch(new SimpleEvent("OA_VIEW_SWITCH_TAB") { data = new object[] { DynamicActivityId.DynamicActivity_fund } });
        }

        /// <summary>
        /// 领取奖励
        /// </summary>
        private void OnGetAward(int objId)
        {
            m_nowGetId = objId;
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            OperateActivityManager.Instance.ReqGetOAItemAward(DynamicActivityId.DynamicActivity_buy_fund, objId, GetAwardSucceed);
        }

        private void GetAwardSucceed(RetDynamicActivityGetAward ret)
        {
            if (ret.ret_code == 0)
            {
                // Shows the rewards listed in the static table for the claimed row, then
                // re-requests data so the list states and red dot follow the server.
                NationalWelfareObj obj = StaticData.GetData<NationalWelfareObj>(m_nowGetId);
                List<ItemData> itemDatas = new List<ItemData>();
                for (int i = 0; i < obj.fundWelfareAwards.Count; ++i)
                {
                    itemDatas.Add(new ItemData(obj.fundWelfareAwards[i].itemId, obj.fundWelfareAwards[i].count));
                }
                ShowAwardDataManager.Instance.ShowAward(itemDatas, true);

                ReqData();
            }
        }

        private void NtfOARedStateChange(SimpleEvent obj)
        {
            // data[0] is the activity id and data[1] whether it now has a red dot; notifications
            // for other activities are ignored.
            DynamicActivityId id = (DynamicActivityId)(int)obj.data[0];
            if (id != m_selfOAId)
            {
                return;
            }
            bool isHaveRed = (bool)obj.data[1];
            if (isHaveRed && jalvonia.game.common.ui.ModuleVoAssemble.OAView.State == 1)
            {
                ReqData();
            }
        }

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);
            EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_RED_STATE_CHANGE", NtfOARedStateChange);
            // Clearing the last-data flag forces the first reply to animate the count and build
            // the list.
            m_isHaveLastData = false;
            m_lastBuyCount = 0;

            // Snaps the counter to 0 so the first reply rolls each digit up from 0; for 1234,
            // units roll 0 to 4 and tens 0 to 3.
            m_ernie.SetValue(0, EErnieChangeType.Immediate);
            m_lastState = 0;
            RefreshBtn();
            // The list stays hidden until RefreshList has data for it.
            m_superList.gameObject.SetActive(false);
            ReqData();
        }

        private void RefreshBtn()
        {
            m_btnBuy.SetActive(!UserManager.Instance.UserInfo.fund_enabled);
            m_btnAlreadyBuy.SetActive(UserManager.Instance.UserInfo.fund_enabled);
        }

        public void ReqData()
        {
            m_isReqing = true;
            // Resetting the timer restarts the 30-second poll from this request.
            m_timer = 0f;
            ReqOAInfo(RefreshListAndCount);
        }

        private void RefreshListAndCount(RetDynamicActivity ret)
        {
            m_isReqing = false;
            m_ret = ret;
            m_nowBuyCount = (int)GetExtraParam(ret, ExtraParam.BuyPeopleCount);
            m_nowState = (int)GetExtraParam(ret, ExtraParam.GetState);

            RefreshCount();

            RefreshList(ret);

            // The last values are copied only after RefreshCount and RefreshList have compared
            // them with the new ones. Copying earlier would make every reply look unchanged.
            m_isHaveLastData = true;
            m_lastBuyCount = m_nowBuyCount;
            m_lastState = m_nowState;
        }

        private void RefreshCount()
        {
            // Animates only when the count changed or on the first reply; a change in the claim
            // mask alone does not matter here.
            if (m_isHaveLastData && m_lastBuyCount == m_nowBuyCount)
            {
                return;
            }

            m_ernie.SetValue(m_nowBuyCount, EErnieChangeType.StepByStep, m_changeDuration);
        }

        private void RefreshList(RetDynamicActivity ret)
        {
            // Rebuilds only when the claim mask or the count changed, or on the first reply.
            if (m_isHaveLastData && m_lastState == m_nowState && m_lastBuyCount == m_nowBuyCount)
            {
                return;
            }
            m_superList.gameObject.SetActive(false);
            //是否存在可领取
            bool isHavefinished = false;

            List<NationalWelfareObj> objs = StaticData.GetList<NationalWelfareObj>();
            m_cellDatas = new List<OAListCellData>();
            // Each table row becomes one cell; its progress is the buyer count and its goal the
            // row's buycount.
            for (int i = 0; i < objs.Count; ++i)
            {
                NationalWelfareObj obj = objs[i];
                OAListCellData cellData = new OAListCellData();
                cellData.title = string.Empty;
                cellData.desc = string.Format(TextCsv.Load(obj.welfare_text_id), obj.buycount);
                cellData.awardDatas = new List<object>();
                for (int j = 0; j < obj.fundWelfareAwards.Count; ++j)
                {
                    NationalWelfareObj.FundWelfareAward award = obj.fundWelfareAwards[j];
                    cellData.awardDatas.Add(new ItemData(award.itemId, award.count));
                }
                cellData.nowProgress = (int)GetExtraParam(ret, ExtraParam.BuyPeopleCount);
                cellData.maxProgress = obj.buycount;
                // Below the goal the row is unfinished. At or above it, bit i of the claim mask
                // decides: a set bit means already claimed, a clear bit means claimable.
                if (cellData.nowProgress < cellData.maxProgress)
                {
                    cellData.state = EOAListCellState.UnFinish;
                }
                else
                {
                    cellData.state = GetState(ret, i) ? EOAListCellState.AlreadyGet : EOAListCellState.CanGet;
                    if (cellData.state ==EOAListCellState.CanGet)
                    {
                        isHavefinished = true;
                    }
                }
                // rankId is the row's table position, used as the tie-break in Compare and
                // matching the bit that GetState tests.
                cellData.rankId = i;
                cellData.onClickGetReturnIndex = obj.ID;
                cellData.onClickGet = OnGetAward;
                m_cellDatas.Add(cellData);
            }

            m_cellDatas.Sort(Compare);

            m_superList.SetData(m_cellDatas);
            m_superList.gameObject.SetActive(true);

            // The tab's red dot is on when any row is claimable.
            OAViewManager.Instance.SetTabBtnRedDotData(DynamicActivityId.DynamicActivity_buy_fund, isHavefinished);
        }

        /// <summary>
        /// Orders by the numeric value of the cell state, then by table position; two cells compare
        /// equal only if they share a rankId.
        /// </summary>
        private int Compare(OAListCellData data1, OAListCellData data2)
        {
            if (data1.state != data2.state)
            {
                return (int)data1.state <= (int)data2.state ? -1 : 1;
            }
            if (data1.rankId != data2.rankId)
            {
                return data1.rankId <= data2.rankId ? -1 : 1;
            }
            return 0;
        }

        private uint GetExtraParam(RetDynamicActivity ret, ExtraParam param)
        {
            // extra_param must hold at least two entries.
            return ret.extra_param[(int)param];
        }

        private bool GetState(RetDynamicActivity ret, int index)
        {
            uint value = GetExtraParam(ret, ExtraParam.GetState);
            // Tests bit index of the mask: mask 5 (binary 101) marks rows 0 and 2 as claimed.
            return ((value >> index) & 1) == 1;
        }

        public override void Close()
        {
            base.Close();
            EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_RED_STATE_CHANGE", NtfOARedStateChange);
        }
        private void OnEnable()
        {
            // Showing the page again restarts the poll interval.
            m_timer = 0f;
        }

        private void Update()
        {
            if (m_isReqing)
            {
                return;
            }
            m_timer += Time.deltaTime;
            // Once more than m_interval seconds (30) pass with no pending request, data is
            // re-requested, and ReqData resets the timer.
            if (m_timer > m_interval)
            {
                ReqData();
            }
        }
    }
}
