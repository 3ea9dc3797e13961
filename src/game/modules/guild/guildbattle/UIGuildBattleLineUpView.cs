/*
 * Guild battle lineup screen with one commander slot, three captain slots under the elite node,
 * and a scrolling list of soldier slots. Awake loads the slot prefab and builds the commander and
 * captain items with empty data. Open subscribes to the choose, cancel and finish events that
 * UIGuildLineUpItem dispatches, plus a real-time tick, then RefreshUI loads the lineup from the
 * server. A swap takes two steps: a choose event stores the source slot in m_choosingData, then a
 * finish event supplies the destination. Both go to the server in one change-position request,
 * followed by a full refresh. Close removes each subscription Open added.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.schedule;
using game.common.ui.events;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.guild.guildbattle
{
    public class UIGuildBattleLineUpView : ViewBase
    {
        [UIChild("node_ts")]
        private GameObject m_commanderNode;

        [UIChild("Image_mj_fanwei")]
        private GameObject m_eliteNode;

        [UIChild("Image_xf_fanwei")]
        private SuperList m_memberSuperList;

        [UIChild("Panel_last_line_up")]
        private GameObject m_widgetLastLineUp;

        [UIChild("btn_sqzr")]
        private GameObject m_btnLastLineUp;

        /// <summary>
        /// 公会战类型
        /// </summary>
        private EGuildBattleType m_battleType;

        #region 列表管理

        /// <summary>
        /// This is created inside the prefab-load callback in Awake, so it stays null until that
        /// callback has run.
        /// </summary>
        private UIGuildLineUpItem m_commanderItem;

        /// <summary>
        /// After the prefab loads, this holds three captain items in slot order 0 to 2. SetData
        /// uses its Count as the number of captain slots to fill.
        /// </summary>
        private List<UIGuildLineUpItem> m_eliteItems = new List<UIGuildLineUpItem>();

        /// <summary>
        /// 正在选中数据
        /// </summary>
        private UIGuildBattleMemberData m_choosingData;

        #endregion

        #region 格式类

        /// <summary>
        ///最近阵型重置按钮返回码
        /// </summary>
        private enum ERetBattleMemberResetType
        {
            /// <summary>
            /// 成功
            /// </summary>
            Success,

            /// <summary>
            /// 玩家不存在
            /// </summary>
            Nonentity,

            /// <summary>
            /// 不在时间范围
            /// </summary>
            ErrorTime,

            /// <summary>
            /// 没有阵型
            /// </summary>
            NoLineUp
        }

        /// <summary>
        /// The members map to server retcodes by position: Success is 0 and LessTime is 4. The cast
        /// in OnMemberChooseFinished depends on this order.
        /// </summary>
        private enum EChangePosRetType
        {
            /// <summary>
            /// 成功
            /// </summary>
            Success,

            /// <summary>
            /// 玩家不存在
            /// </summary>
            Nonentity,

            /// <summary>
            /// 交换位置错误
            /// </summary>
            ErrorPos,

            /// <summary>
            /// 玩家没有参加公会战
            /// </summary>
            NotJoin,

            /// <summary>
            /// 不在时间范围
            /// </summary>
            LessTime
        }

        #endregion

        /// <summary>
        /// The load callback clones the prefab once for the commander and three times for the
        /// captains. Each clone starts with an empty slot record, and each captain's loop index i
        /// becomes its slot index.
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnLastLineUp).onClick = OnBtnLastLineUpClicked;
            //生成列表所有物件
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGuildBattleLineupItemPrefabNew.prefab", go =>
            {
                m_commanderItem = CreateItem(go, m_commanderNode.transform);
                m_commanderItem.SetData(new UIGuildBattleMemberData(null, 0, EGuildBattlePosType.Commander));

                for (var i = 0; i < 3; ++i)
                {
                    m_eliteItems.Add(CreateItem(go, m_eliteNode.transform));
                    m_eliteItems[i].SetData(new UIGuildBattleMemberData(null, i, EGuildBattlePosType.Captain));
                }
            }, false);
        }

        #region 父类方法


        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // These event names must match the ones UIGuildLineUpItem dispatches, or choosing and
            // swapping never reach this view.
            EventBus.Instance.Add("GUILD_BATTLE_LINE_UP_CHOOSE_MEMBER", OnOneMemberBeChose);
            EventBus.Instance.Add("GUILD_BATTLE_LINE_UP_CANCEL_CHOOSE", OnMemeberCancelChoosing);
            EventBus.Instance.Add("GUILD_BATTLE_LINE_UP_FINISH_CHOOSE", OnMemberChooseFinished);
            RealTimeSchedule.Instance.IfNotThenRegisterTickEvent(OnCurrentTimeChanged);
            RefreshUI();
        }

        /// <summary>
        /// This mirrors Open, so a closed view no longer reacts to slot events or ticks.
        /// </summary>
        public override void Close()
        {
            base.Close();
            EventBus.Instance.Remove("GUILD_BATTLE_LINE_UP_CHOOSE_MEMBER", OnOneMemberBeChose);
            EventBus.Instance.Remove("GUILD_BATTLE_LINE_UP_CANCEL_CHOOSE",
                OnMemeberCancelChoosing);
            EventBus.Instance.Remove("GUILD_BATTLE_LINE_UP_FINISH_CHOOSE",
                OnMemberChooseFinished);
            RealTimeSchedule.Instance.UnRegisterTickEvent(OnCurrentTimeChanged);
        }
        #endregion

        #region 功能

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshUI()
        {
            // Dropping the pending source means a finish event that arrives before a new choose is
            // rejected in OnMemberChooseFinished.
            m_choosingData = null;
            // The last-lineup panel is shown only when the local member's position code is 3.
            // UIGuildLineUpItem gates its choose, cancel and exchange buttons on the same code.
            m_widgetLastLineUp.SetActive(GuildManager.Instance.Position == 3);
            var req = new MsgPb.ReqConsortiaBattleMemberList();
            GuildManager.Instance.ReqGuildBattleMemberList(req, retCallback =>
            {
                // Only retcode 1 raises an alert. Any other nonzero code returns silently and
                // leaves the previous lineup on screen.
                if (retCallback.retcode != 0)
                {
                    if (retCallback.retcode == 1)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                    }
                    return;
                }

                // The refresh event goes out before SetData, and every UIGuildLineUpItem handles
                // it like a cancel, returning to Normal. The data array is ordered soldier,
                // captain, commander, which is the reverse of SetData's parameter order, so
                // listeners must index it that way.
                var refreshEvent = new SimpleEvent("GUILD_BATTLE_LINE_UP_REFRESH");
                refreshEvent.data = new object[] { retCallback.soldier, retCallback.captain, retCallback.commander };
                EventBus.Instance.Dispatch(refreshEvent);

                SetData(retCallback.commander, retCallback.captain, retCallback.soldier);
            });
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="commander"></param>
        /// <param name="elite"></param>
        /// <param name="soldier"></param>
        private void SetData(List<MsgPb.ConsortiaBattleMemberItem> commander,
            List<MsgPb.ConsortiaBattleMemberItem> elite,
           List<MsgPb.ConsortiaBattleMemberItem> soldier)
        {
            // Only the first commander entry is used. An empty list leaves the commander slot as
            // an empty placeholder.
            if (commander.Count > 0)
            {
                m_commanderItem.SetData(new UIGuildBattleMemberData(commander[0], 0, EGuildBattlePosType.Commander));
            }
            else
            {
                //设置默认
                m_commanderItem.SetData(new UIGuildBattleMemberData(null, 0, EGuildBattlePosType.Commander));
            }
            

            // Captains are matched to slots by index, and server entries beyond the three items
            // are ignored. For example, two captains fill slots 0 and 1, and slot 2 gets an empty
            // record with index 2.
            for (var i = 0; i < m_eliteItems.Count; ++i)
            {

                if (i < elite.Count)
                {
                    m_eliteItems[i].SetData(new UIGuildBattleMemberData(elite[i], i, EGuildBattlePosType.Captain));
                }
                else
                {
                    //设置默认
                    m_eliteItems[i].SetData(new UIGuildBattleMemberData(null, i, EGuildBattlePosType.Captain));
                }
            }

            List<UIGuildBattleMemberData> showData = new List<UIGuildBattleMemberData>();
            for (int i = 0; i < soldier.Count; i++)
            {
                UIGuildBattleMemberData d;
                if (i < soldier.Count)
                {
                    d = new UIGuildBattleMemberData(soldier[i], i, EGuildBattlePosType.Soldier);
                }
                else
                {
                    //设置默认
                    d = new UIGuildBattleMemberData(null, i, EGuildBattlePosType.Soldier);
                }
                showData.Add(d);
            }
            // One empty slot is appended after the soldiers with index soldier.Count. For example,
            // 4 soldiers produce filled indices 0 to 3 plus an empty index 4. The list therefore
            // always ends with an empty slot, which shows the exchange button while a member is
            // being chosen.
            showData.Add(new UIGuildBattleMemberData(null, soldier.Count, EGuildBattlePosType.Soldier));
            m_memberSuperList.SetData<UIGuildBattleMemberData>(showData);
        }

        /// <summary>
        /// 从预设创建一个列表项脚本
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        private UIGuildLineUpItem CreateItem(GameObject obj, Transform parent)
        {
            // The prefab root must carry UIGuildLineUpItem. Position and scale are reset after
            // SetParent so each clone sits at its parent's origin at unit scale.
            var item = Instantiate(obj).GetComponent<UIGuildLineUpItem>();
            item.transform.SetParent(parent);
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            return item;
        }
        #endregion

        #region 按钮点击

        /// <summary>
        /// 最近阵型按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnLastLineUpClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var req = new MsgPb.ReqConsortiaBattleMemberReset();
            GuildManager.Instance.ReqGuildBattleMemberReset(req, retCallback =>
            {
                // The retcode is cast straight to ERetBattleMemberResetType, so a code above 3
                // matches no case and nothing happens.
                switch ((ERetBattleMemberResetType)retCallback.retcode)
                {
                    case ERetBattleMemberResetType.Success:
                        // A success reply with all three lists empty shows the same text as
                        // NoLineUp and keeps the current display instead of clearing it.
                        if (retCallback.captain.Count == 0 && retCallback.commander.Count == 0 && retCallback.soldier.Count == 0)
                        {
                            AlertPup.Instance().AlertOfTextID("UI_Society_Battle_Text_1");
                            return;
                        }
                        AlertPup.Instance().AlertOfTextID("UI_Society_Battle_Text_21");
                        SetData(retCallback.commander, retCallback.captain, retCallback.soldier);
                        break;
                    case ERetBattleMemberResetType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                        break;
                    case ERetBattleMemberResetType.ErrorTime:
                        AlertPup.Instance().Alert(GuildTextConst.GuildBattleText1);
                        break;
                    case ERetBattleMemberResetType.NoLineUp:
                        AlertPup.Instance().AlertOfTextID("UI_Society_Battle_Text_1");
                        break;
                }
            });
        }

        /// <summary>
        /// 有人员选中后， 切换页面的显示状态为选择状态
        /// </summary>
        /// <param name="obj"></param>
        private void OnOneMemberBeChose(SimpleEvent obj)
        {
            // data[0] is the m_data of the item that dispatched the choose event, and it becomes
            // the swap source.
            m_choosingData = obj.data[0] as UIGuildBattleMemberData;
        }

        /// <summary>
        /// 取消选择事件
        /// </summary>
        /// <param name="obj"></param>
        private void OnMemeberCancelChoosing(SimpleEvent obj)
        {
            m_choosingData = null;
        }

        /// <summary>
        /// 人员选择完成
        /// </summary>
        /// <param name="obj"></param>
        private void OnMemberChooseFinished(SimpleEvent obj)
        {
            // A finish event with no source, or whose source is an empty slot, is logged and
            // dropped without sending a request.
            if (m_choosingData == null || m_choosingData.MsgData == null)
            {
                GuildDebug.LogError("起始目标为空!!!");
                return;
            }

            UIGuildBattleMemberData endTarget = obj.data[0] as UIGuildBattleMemberData;

            // Index is the slot within its group, and BattlePos is the group. For example, moving
            // captain slot 1 to the empty soldier slot 4 sends src_id 1 and src_pos (uint)Captain,
            // with dst_id 4 and dst_pos (uint)Soldier.
            MsgPb.ReqConsortiaBattleChangePosition req = new MsgPb.ReqConsortiaBattleChangePosition();
            req.src_id = (uint)m_choosingData.Index;
            req.src_pos = (uint)m_choosingData.BattlePos;
            req.dst_id = (uint)endTarget.Index;
            req.dst_pos = (uint)endTarget.BattlePos;
            GuildManager.Instance.ReqGuildBattleChangePosition(req, retCallback =>
            {
                switch ((EChangePosRetType)retCallback.retcode)
                {
                    case EChangePosRetType.Success:
                        break;
                    case EChangePosRetType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                        break;
                    case EChangePosRetType.ErrorPos:
                        AlertPup.Instance().Alert(GuildTextConst.BattleText12);
                        break;
                    case EChangePosRetType.NotJoin:
                        AlertPup.Instance().Alert(GuildTextConst.BattleText13);
                        break;
                    case EChangePosRetType.LessTime:
                        AlertPup.Instance().Alert(GuildTextConst.BattleText1);
                        break;
                    default:
                        break;
                }
                // RefreshUI runs for every retcode, including failures. The lineup is always
                // reloaded from the server and the pending source is cleared.
                RefreshUI();
            });

        }

        /// <summary>
        /// 事件发生改变
        /// </summary>
        private void OnCurrentTimeChanged(DateTime currentTime)
        {
            // Only a change to one of the three battle phases alerts and closes the view through
            // Back. A change to any other status is ignored.
            EGuildBattleType battleType = GuildManager.Instance.BattleStatus.CurrentStatus;
            if( battleType == m_battleType)
            {
                return;
            }

            switch(battleType)
            {
                case EGuildBattleType.NormalBattle:
                case EGuildBattleType.EliteBattle:
                case EGuildBattleType.CommanderBattle:
                    AlertPup.Instance().Alert(GuildTextConst.BattleText19);
                    Back();
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
