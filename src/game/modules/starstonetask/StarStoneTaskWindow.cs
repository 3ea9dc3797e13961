/*
 * Builds the star-stone attack and defense page and its post-battle screen. SSAttackItemData turns
 * two kinds of server message into one display record: role entries for the attack and revenge
 * tabs, and battle reports. SSTaskAttackCell shows that record through either the attack item or
 * the report item. The attack item sends attack or revenge requests through StarStoneTaskManager.
 * On success it stores an SSTaskBattleData in the manager's BattleData and starts a PVP playback,
 * and SSTaskBattleFinishView reads that BattleData when it opens. The report item fetches a stored
 * fight by report id and replays it.
 */
using game.common.ui.events;

using Assets.Scripts.lib.superList;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.modules.phpcount;
using game.modules.guild;
using jalvonia.game.common.network;
using game.common.manager;
using game.common;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.game.modules.DailyActivity;
using game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.modules.battle.pvp;
using DG.Tweening;
using game.common.info.data;
using game.modules.fashion;

namespace game.modules.starstonetask
{
    #region    攻防页Model+ItemCell+cell

    /// <summary>
    /// 任务攻防页Item数据结构
    /// </summary>
    public class SSAttackItemData
    {
        /// <summary>
        /// 当前界面类型
        /// </summary>
        public ESSAttackTabType ViewType { get; private set; }

        /// <summary>
        /// 玩家UserID
        /// </summary>
        public ulong UserID { get; private set; }

        /// <summary>
        /// 任务ID
        /// </summary>
        public int TaskID { get; private set; }

        /// <summary>
        /// 玩家名
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// 玩家头像
        /// </summary>
        public string UserHead { get; private set; }

        /// <summary>
        /// 玩家等级
        /// </summary>
        public int Level { get; private set; }


        /// <summary>
        /// 玩家vip等级
        /// </summary>
        public int VipLevel { get; private set; }

        /// <summary>
        /// 玩家战力
        /// </summary>
        public int FightPower { get; private set; }

        /// <summary>
        /// 任务名
        /// </summary>
        public string TaskName { get; private set; }

        /// <summary>
        /// 任务星级
        /// </summary>
        public int TaskStar { get; private set; }

        /// <summary>
        /// 复仇ID
        /// </summary>
        public ulong RevengeSeq { get; private set; }

        /// 以下为战报数据；

        /// <summary>
        /// 对方玩家ID
        /// </summary>
        public ulong AnemyID { get; private set; }

        /// <summary>
        /// 自己是否获胜
        /// </summary>
        public bool IsWin { get; private set; }

        /// <summary>
        /// 战报类型（攻击/防守）
        /// </summary>
        public ESSAttackReportType ReportType { get; private set; }

        /// <summary>
        /// 战报ReportId
        /// </summary>
        public int ReportId { get; private set; }

        /// <summary>
        /// 战报时间
        /// </summary>
        public ulong ReprotTime { get; private set; }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="msgData"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public static SSAttackItemData GetData(StarStoneRoleItem msgData, ESSAttackTabType viewType)
        {
            // Battle reports have their own overload below; for that tab this overload logs an
            // error and returns null instead of a record.
            if (viewType == ESSAttackTabType.BattleReport)
            {
                SuperDebug.LogError("EASAttackTabType类型错误！！！");
                return null;
            }
            // Task name and star count both come from the StarstaskTaskObj row for taskid, and the
            // icon id is mapped to a path through UserHeadObj. Level and every battle-report field
            // stay at their defaults.
            var vo = new SSAttackItemData()
            {
                ViewType = viewType,
                UserID = msgData.role_id,
                TaskID = msgData.taskid,
                TaskName = TextCsv.Load(StaticData.GetData<StarstaskTaskObj>(msgData.taskid).task_name),
                TaskStar = StaticData.GetData<StarstaskTaskObj>(msgData.taskid).task_star,
                UserHead = StaticData.GetData<UserHeadObj>(msgData.icon).user_head_icon,
                UserName = msgData.name,
                VipLevel = msgData.viplv,
                FightPower = msgData.force,
                RevengeSeq = msgData.avenge_seq
            };
            return vo;
        }

        /// <summary>
        /// UserID keeps the report's role_id, while the shown name, head, VIP, power and level are
        /// all the rival's. IsWin is true only when the winner is the local character. TaskID,
        /// TaskName and TaskStar stay at their defaults.
        /// </summary>
        public static SSAttackItemData GetData(StarStoneBattleReport msgData)
        {
            var vo = new SSAttackItemData()
            {
                ViewType = ESSAttackTabType.BattleReport,
                UserID = msgData.role_id,
                AnemyID = msgData.rival_role_id,
                IsWin = msgData.winner_role_id == UserManager.Instance.UserInfo.charid,
                ReportType = (ESSAttackReportType)msgData.type,
                ReportId = msgData.report_id,
                ReprotTime = msgData.timestamp,
                UserHead = StaticData.GetData<UserHeadObj>(msgData.rival_icon).user_head_icon,
                UserName = msgData.rival_name,
                VipLevel = msgData.rival_viplv,
                FightPower = msgData.rival_force,
                Level = msgData.rival_lv
            };
            return vo;
        }
    }

    /// <summary>
    /// 星石攻防界面数据结构
    /// </summary>
    public class SSAttackModel : PanelModelBase
    {
        public ESSAttackTabType TabType { get; set; }   //攻防页界面显示类型
    }

    /// <summary>
    ///星石云梦攻防页面单项 
    /// </summary>
    public class SSTaskAttackCell : SuperListCell
    {
        /// <summary>
        /// One child panel per kind of record; SetData activates exactly one of the two.
        /// </summary>
        [UIChild("Panel_tx")]
        private IASTaskItem m_attackObj;

        [UIChild("Panel_zb")]
        private IASTaskItem m_reportObj;

        private IASTaskItem m_currentObj;

        /// <summary>
        /// Assumes the object is an SSAttackItemData; the record's ViewType decides which panel is
        /// shown and receives the data.
        /// </summary>
        public override bool SetData(object _data)
        {
            var data = (_data as SSAttackItemData);
            m_attackObj.gameObject.SetActive(data.ViewType != ESSAttackTabType.BattleReport);
            m_reportObj.gameObject.SetActive(data.ViewType == ESSAttackTabType.BattleReport);
            m_currentObj = data.ViewType != ESSAttackTabType.BattleReport ? m_attackObj : m_reportObj;
            m_currentObj.SetData(data);

            return base.SetData(_data);
        }

        void Awake()
        {
            this.InitAllChildren();

        }
    }

    /// <summary>
    /// Common base so the cell can hand a record to either panel through one call.
    /// </summary>
    public abstract class IASTaskItem : MonoBehaviour
    {
        public abstract void SetData(SSAttackItemData data);
    }

    public class SSTaskAttackItem : IASTaskItem
    {
        private SSAttackItemData m_data;

        //头像
        [UIChild("Image_tx")]
        private Image m_imgUserIcon;

        //名字
        [UIChild("Text_name")]
        private Text m_textUserName;

        //战力
        [UIChild("Text_zl")]
        private Text m_textFightPower;

        //vip等级
        [UIChild("Text_vip")]
        private Text m_textUserVipLevel;

        [UIChild("Text_rwmz")]
        private Text m_textTaskName;

        /// <summary>
        /// Star icons in list order; SetData activates only the first TaskStar of them.
        /// </summary>
        [UIList("Image_xj0", 1, 6)]
        List<GameObject> m_listStar;

        //进攻按钮
        [UIChild("Btn_tx")]
        private GameObject m_btnAttack;

        //复仇按钮
        [UIChild("Btn_fc")]
        private GameObject m_btnRevenge;

        /// <summary>
        /// Keeps the record in m_data so the button callbacks can read the target user, task and
        /// revenge sequence later.
        /// </summary>
        public override void SetData(SSAttackItemData data)
        {
            m_data = data;
            // FightPower is shown with a fixed prefix text; VIP level as a plain number.
            TextureUtil.SetImageWithPng(m_imgUserIcon.gameObject, data.UserHead, GameUIPath.GoodsIcon);
            m_textUserName.text = data.UserName;
            m_textTaskName.text = data.TaskName;
            m_textFightPower.text = GuildTextConst.SSTaskText22 + data.FightPower;
            m_textUserVipLevel.text = data.VipLevel.ToString();
            // Example: TaskStar 3 activates indices 0 to 2 and hides the rest; a value of 0 hides
            // them all.
            for (int i = 0; i < m_listStar.Count; i++)
            {
                m_listStar[i].SetActive(i < data.TaskStar);
            }
            // The attack button shows only on the Attack tab and the revenge button only on the
            // Revenge tab.
            m_btnAttack.SetActive(data.ViewType == ESSAttackTabType.Attack);
            m_btnRevenge.SetActive(data.ViewType == ESSAttackTabType.Revenge);
        }

        private void Awake()
        {
            this.InitAllChildren();
            // InitAllChildren must run first so the button fields are filled before listeners are
            // attached.
            UIEventListener.Get(m_btnAttack).onClick = OnBtnAttackClicked;
            UIEventListener.Get(m_btnRevenge).onClick = OnBtnRevengeClicked;
        }

        //攻击按钮回调
        private void OnBtnAttackClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The retcode is read as EASAttackRetType: 0 success, 1 task missing, 2 no attempts
            // left.
            StarStoneTaskManager.Instance.ReqSSAttack(m_data.UserID, m_data.TaskID, (retResult) =>
            {
                switch ((EASAttackRetType)retResult.retcode)
                {
                    case EASAttackRetType.Success:
                        // The last argument is 1 when the local character won and 2 otherwise.
                        PhpCountManager.Instance.StoneTrick((int)m_data.UserID, m_data.TaskID, retResult.winner_role_id != UserManager.Instance.UserInfo.charid ? 2 : 1);
                        // The result is parked in the manager so SSTaskBattleFinishView can show
                        // awards and the battle type after the fight.
                        SSTaskBattleData ss = new SSTaskBattleData();
                        ss.SSTaskAwards = retResult.awards;
                        ss.SSTaskBattleEnemyName = m_data.UserName;
                        ss.SSTaskBattleWinId = retResult.winner_role_id;
                        ss.BattleType = ESSTaskBattleType.Attack;
                        StarStoneTaskManager.Instance.BattleData = ss;

                        // The battle sequence is parsed from the local character's side, then
                        // playback starts using the custome_id of SocietyBattleCurrencyObj row 1;
                        // false here, unlike the report replay, which passes true.
                        PvpManager.Instance.AnalyzePvpData(retResult.bt_seq, UserManager.Instance.UserInfo.charid);

                        var societyBattleCurrencyObj = StaticData.GetData<SocietyBattleCurrencyObj>(1);
                        PvpManager.Instance.StartPvp(game.common.EBattleType.SSAttackReport, UIRandomLoadingTools.LoadingSituation.StarStone, societyBattleCurrencyObj.custome_id, false);
                        break;
                    case EASAttackRetType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.ASText1);
                        break;
                    case EASAttackRetType.NoEnoughTime:
                        AlertPup.Instance().Alert(GuildTextConst.ASText2);
                        break;
                }
                // Any non-zero retcode, including ones the switch does not name, asks the attack
                // list to reload.
                if (retResult.retcode != 0)
                {
                    Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(SSTaskTypeConst.SS_TASK_ATTACK_LIST_NEED_REFRESH);
                }
            });
        }

        //复仇按钮回调
        private void OnBtnRevengeClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Revenge targets the record's RevengeSeq. Unlike attack, it dispatches no list
            // refresh on failure.
            StarStoneTaskManager.Instance.ReqSSRevenge(m_data.UserID, m_data.RevengeSeq, (retResult) =>
            {
                switch ((EASRevengeRetType)retResult.retcode)
                {
                    case EASRevengeRetType.Success:
                        // Same result code as the attack: 1 for a local win, 2 otherwise.
                        PhpCountManager.Instance.StoneRetort((int)m_data.UserID, retResult.winner_role_id != UserManager.Instance.UserInfo.charid ? 2 : 1);
                        SSTaskBattleData ss = new SSTaskBattleData();
                        ss.SSTaskAwards = retResult.awards;
                        ss.SSTaskBattleEnemyName = m_data.UserName;
                        ss.SSTaskBattleWinId = retResult.winner_role_id;
                        ss.BattleType = ESSTaskBattleType.Revenge;
                        StarStoneTaskManager.Instance.BattleData = ss;
                        PvpManager.Instance.AnalyzePvpData(retResult.bt_seq, UserManager.Instance.UserInfo.charid);

                        var societyBattleCurrencyObj = StaticData.GetData<SocietyBattleCurrencyObj>(1);
                        PvpManager.Instance.StartPvp(game.common.EBattleType.SSAttackReport, UIRandomLoadingTools.LoadingSituation.StarStone, societyBattleCurrencyObj.custome_id, false);
                        break;
                    case EASRevengeRetType.PasDue:
                        AlertPup.Instance().Alert(GuildTextConst.ASText3);
                        break;
                    case EASRevengeRetType.NoEnoughTime:
                        AlertPup.Instance().Alert(GuildTextConst.ASText4);
                        break;
                }
            });
        }

        /// <summary>
        /// 上场阵容并进行调整
        /// </summary>
        /// <param name="callback"></param>
        private void Embattle(Action callback)
        {
            DailyEmbattleModel data = new DailyEmbattleModel();
            data.SSTaskFight = delegate (FashionData[] fashionDatas)
            {
                ReqPveFormation msgData = new ReqPveFormation();
                // Slots are 1-based, and empty or zero-hero slots are skipped. Example: [null,
                // hero 5, hero 0] yields a single entry with pos 2 and heroid 5.
                for (int i = 0; i < fashionDatas.Length; i++)
                {
                    if (fashionDatas[i] != null && fashionDatas[i].HeroId > 0)
                    {
                        formationitem item = new formationitem
                        {
                            pos = i + 1,
                            heroid = fashionDatas[i].HeroId
                        };
                        msgData.hero_pos.Add(item);
                    }
                }
                SimpleEvent e = new SimpleEvent("UpdateEmbattleInfo");
                // The event data has three elements: the position list, the formation type as int,
                // and the reply callback.
                e.data = new object[3];
                e.data[0] = msgData.hero_pos;
                e.data[1] = (int)EmbattleType.PVP_STAR_STONE_ATTACK;
                Action<RetUpFormatCode> action = (formatCallback) =>
                {
                    // A non-zero retcode shows an alert, but callback still runs afterwards.
                    if (formatCallback.retcode != 0)
                    {
                        AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_80"));
                    }
                    if (callback != null)
                    {
                        callback();
                    }
                };
                e.data[2] = action;
                EventBus.Instance.Dispatch(e);
            };

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Embattle, data);
        }

        //返回值枚举
        private enum EASAttackRetType
        {
            Success,    //成功
            Nonentity,  //不存在的任务
            NoEnoughTime//次数不足
        }

        //返回值枚举
        private enum EASRevengeRetType
        {
            Success,    //成功
            PasDue,     //过期
            NoEnoughTime//次数不足

        }
    }

    #endregion 攻防页+ItemCell+cell

    #region     战斗结束View，本页面只应用于星石云梦

    /// <summary>
    /// 战斗结束View，本页面只应用于星石云梦
    /// </summary>
    public class SSTaskBattleFinishView : ViewBase
    {
        //successdes
        [UIChild("Text_title_name")]
        private GameObject _successDes;

        /// <summary>
        /// Two title objects per outcome: attack battles show the _successDes pair and revenge
        /// battles the _failDes pair.
        /// </summary>
        [UIChild("Text_title_name_fjcg")]
        private GameObject _failDes;

        [UIChild("Text_title_name_1")]
        private GameObject _successDes1;

        [UIChild("Text_title_name_fjcg_1")]
        private GameObject _failDes1;
        //奖励
        [UIChild("Content")]
        private Transform m_goodsContent;

        [UIChild("Text_nr")]
        private Text m_texDesc;

        [UIChild("Image_continue")]
        private GameObject m_btnContinue;

        //存储item的列表
        private List<GameObject> m_listGoods = new List<GameObject>();


        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnContinue).onClick = OnBtnContinueClicked;
        }

        //确定按钮回调
        private void OnBtnContinueClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Closes this screen's alert entry before returning with Back.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.SSBattleFinishView);
            Back();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Award objects from an earlier open are destroyed first, so repeated opens don't pile
            // up icons.
            for (int i = 0; i < m_listGoods.Count; i++)
            {
                Destroy(m_listGoods[i]);
            }
            m_listGoods.Clear();

            StarStoneTaskManager taskManager = StarStoneTaskManager.Instance;

            // Reads BattleData set by the attack or revenge callback; it must be set before this
            // view opens.
            bool isAttack = taskManager.BattleData.BattleType == ESSTaskBattleType.Attack;
            _successDes.SetActive(isAttack);
            _successDes1.SetActive(isAttack);
            _failDes.SetActive(!isAttack);
            _failDes1.SetActive(!isAttack);
            m_texDesc.gameObject.SetActive(taskManager.BattleData.BattleType == ESSTaskBattleType.Attack);

            var starStoneVig = StaticData.GetData<StarstaskCommonObj>(1);
            if (taskManager.BattleData.BattleType == ESSTaskBattleType.Attack)
            {
                // Integer division turns seconds into whole hours: 7200 gives 2, and 5400 gives 1.
                m_texDesc.text = string.Format(GuildTextConst.SSTaskText21, starStoneVig.plunder_add_time / 3600);
            }
            //奖励物品设置
            for (int i = 0; i < taskManager.BattleData.SSTaskAwards.itemid.Count; i++)
            {
                var item = taskManager.BattleData.SSTaskAwards;
                // The index is copied so that each asynchronous callback reads its own slot;
                // itemid and num are parallel lists indexed together.
                int index = i;
                // Objects arrive through a callback, so m_listGoods grows only as they are
                // created.
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (obj) =>
                {
                    obj.transform.SetParent(m_goodsContent);
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    //item init
                    obj.AddComponent<UIItemHead>().SetItemInfo(new ItemData(item.itemid[index], item.num[index]), true, true);
                    m_listGoods.Add(obj);
                }, true);
            }
        }

        public override void Close()
        {
            base.Close();
            // Destroys the award objects so a later Open starts from an empty content.
            for (int i = 0; i < m_listGoods.Count; i++)
            {
                Destroy(m_listGoods[i]);
            }
            m_listGoods.Clear();
        }
    }

    #endregion

    /// <summary>
    /// 星石云梦攻防报告Item
    /// </summary>
    public class SSTaskReportItem : IASTaskItem
    {
        private SSAttackItemData m_data;

        //输赢表示图
        [UIChild("Image_sl")]
        private GameObject m_objVictory;
        [UIChild("Image_sb")]
        private GameObject m_objFailure;

        //玩家头像
        [UIChild("Image_tx")]
        private Image m_imgUserIcon;

        //玩家名字
        [UIChild("Text_name")]
        private Text m_textUserName;

        //玩家战力
        [UIChild("Text_zl")]
        private Text m_textFightPower;

        //vip等级
        [UIChild("Text_vip")]
        private Text m_textUserVipLevel;

        //进攻防守
        [UIChild("Text_lx")]
        private Text m_textReportType;

        //距现在多久
        [UIChild("Text_rwmz")]
        private Text m_textReportTime;

        //回放按钮
        [UIChild("Btn_fc")]
        private GameObject m_btnPlayBack;

        /// <summary>
        /// The victory and failure markers are exclusive, driven by IsWin.
        /// </summary>
        public override void SetData(SSAttackItemData data)
        {
            m_data = data;
            m_objVictory.SetActive(data.IsWin);
            m_objFailure.SetActive(!data.IsWin);
            TextureUtil.SetImageWithPng(m_imgUserIcon.gameObject, data.UserHead, GameUIPath.GoodsIcon);
            m_textUserName.text = data.UserName;
            m_textFightPower.text = GuildTextConst.SSTaskText22 + data.FightPower;
            m_textUserVipLevel.text = data.VipLevel.ToString();
            // Elapsed seconds are the current server time minus the report timestamp, cast to int.
            // Example: 1000 minus 400 gives 600.
            m_textReportTime.text = TimeUtils.GetLastLoginTime(game.common.timer.ServerTime.Instance.GetTime() - (int)data.ReprotTime);
            // Attack reports use text 190; every other report type uses 191.
            m_textReportType.text = data.ReportType == ESSAttackReportType.Attack ? TextCsv.Load("Localize_Text_Manual_Replace_190") : TextCsv.Load("Localize_Text_Manual_Replace_191");
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnPlayBack).onClick = OnBtnPlayBackClicked;
        }

        //回放按钮回调
        private void OnBtnPlayBackClicked(GameObject obj)
        {
            // Fetches the stored fight by its ReportId, sent as uint, then replays it from the
            // local character's side with the replay flag set to true.
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var requestSocialBattle = new RequestSocialFightReportData();
            requestSocialBattle.id = (uint)m_data.ReportId;
            DOAService.Instance.CallRemote(Command.REQUEST_SOCIAL_FIGHT_REPORT_DATA, requestSocialBattle, Command.RESPONSE_SOCIAL_FIGHT, (bytes) =>
            {
                var ackSocialBattle = ProtobufHelper.DeSerialize<ResponseSocialFight>(bytes);
                PvpManager.Instance.AnalyzePvpData(ackSocialBattle.seq, UserManager.Instance.UserInfo.charid);
                var societyBattleCurrencyObj = StaticData.GetData<SocietyBattleCurrencyObj>(1);
                PvpManager.Instance.StartPvp(game.common.EBattleType.SSAttackReport, UIRandomLoadingTools.LoadingSituation.StarStone, societyBattleCurrencyObj.custome_id, true);

            });
        }
    }
}
