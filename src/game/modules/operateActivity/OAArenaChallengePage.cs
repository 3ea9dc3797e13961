/*
 * Activity page that lists arena challenge reward tiers: it shows a daily-reset label when the
 * activity data asks for one and turns each unit of the server reply into a list cell with claim
 * and jump callbacks.
 */
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.common;
using game.modules.operateActivity.OAPanleAndList;

namespace game.modules.operateActivity
{
    public class OAArenaChallengePage : OAListPage
    {
        [Header("每日重置文字")] [SerializeField] private Text m_textEveryDayReset;

        [Header("条目文本textId")] [SerializeField] private string m_cellDescTextId;

        /// <summary>
        /// Only toggles the label when its state differs, and does nothing when no label is
        /// assigned.
        /// </summary>
        protected bool EveryDayReset
        {
            set
            {
                if (m_textEveryDayReset != null && m_textEveryDayReset.gameObject.activeSelf != value)
                {
                    m_textEveryDayReset.gameObject.SetActive(value);
                }
            }
        }

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);
            // Missing activity data or special unit hides the label.
            EveryDayReset = (m_oaData != null && m_oaData.specialUnit != null && m_oaData.specialUnit.reset == 1); //1表示有每日重置功能
        }

        protected override void SetListData(RetDynamicActivity ret)
        {
            m_cellDatas.Clear();
            for (int i = 0; i < ret.units.Count; i++)
            {
                OAListCellData data = new OAListCellData();
                data.title = string.Empty;
                if (!string.IsNullOrEmpty(m_cellDescTextId))
                {
                    // With a text id set, the description is that text formatted with the unit's
                    // target value; otherwise the server's own award text is used.
                    data.desc = TextCsv.Load(m_cellDescTextId, ret.units[i].right);
                }
                else
                {
                    //竞技场 自定义处理
                    data.desc = ret.units[i].award_desc;
                }
                //如果超出范围 默认赋值为满
                data.nowProgress = Mathf.Clamp(ret.units[i].left, ret.units[i].left, ret.units[i].right);
                // The clamp above only caps progress at the target, because min equals the value:
                // left 7 with right 5 gives 5, left 3 gives 3.
                data.maxProgress = ret.units[i].right;
                data.awardDatas = GetAwardData(i);
                data.state = GetState(ret, i);
                // The unit's index serves as rank id and as the argument passed back to both click
                // callbacks.
                data.rankId = ret.units[i].index;
                data.onClickGet = ClickGetAward;
                data.onClickGetReturnIndex = ret.units[i].index;
                data.onClickUnfinished = ClickUnfinished;
                data.onClickUnfinishedReturnIndex = ret.units[i].index;

                m_cellDatas.Add(data);
            }
        }

        /// <summary>
        /// Jumps only when the config names a function id; with 0 the click does nothing, not even
        /// the sound.
        /// </summary>
        protected override void ClickUnfinished(int itemIndex)
        {
            if (m_config.activity_jump_funcId != 0)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                WrapViewManager.Instance.WrapView((EFuncUnlockType)m_config.activity_jump_funcId);
            }
        }
    }
}
