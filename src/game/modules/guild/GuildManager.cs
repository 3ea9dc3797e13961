/*
 * Keeps the client's guild state and handles its server traffic. This abstract manager declares
 * one request method per guild operation, and each one pairs a protobuf request with a callback
 * for its reply. A GuildServiceInteraction, built lazily by the static Instance, supplies these
 * methods. RegisterServerPush binds server pushes to private handlers; each handler decodes the
 * bytes through CheckResultAndCallback, updates fields inherited from GuildManagerData and
 * announces the change on the event bus by name. UI entry points such as OpenGuildFuncView check
 * membership, guild level and unlock rules before opening panels, and the level-up tip runs on a
 * flag that OnGuildDataChange sets and ShowUpgradeEffect consumes.
 */
namespace game.modules.guild
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Cannot be created directly; Instance returns a GuildServiceInteraction, which must derive
    /// from this class because it is handed out as a GuildManager.
    /// </summary>
    public abstract class GuildManager : GuildManagerData
    {
        /// <summary>
        /// Static, so every caller of Instance shares one object until Dispose sets this back to
        /// null and the next access builds a new one.
        /// </summary>
        private static GuildServiceInteraction m_instance;
        /// <summary>
        /// The level-up tip object, created by the first ShowUpgradeEffect that has a pending
        /// level-up, reused afterwards and destroyed in Dispose.
        /// </summary>
        private UnityEngine.GameObject m_guildUpgradeEffect;

        /// <summary>
        /// Every request method below follows one pattern: the caller fills a request message and
        /// the callback receives the matching reply message. SetData, ReqJoinGuildCallback and
        /// OpenTreasureBossView in this class are built on ReqGuildInfo, ReqGuildApply and
        /// ReqGuildTreasureInfo.
        /// </summary>
        public abstract void ReqGuildListData(MsgPb.ReqConsortiaList reqConsortiaList, System.Action<MsgPb.RetConsortiaList> callback);
        public abstract void ReqGuildSearch(MsgPb.ReqConsortiaSearch reqConsortiaSearch, System.Action<MsgPb.RetConsortiaSearch> callback);
        public abstract void ReqGuildRank(MsgPb.ReqConsortiaRank reqConsortiaRank, System.Action<MsgPb.RetConsortiaRank> callback);
        public abstract void ReqGuildCreate(MsgPb.ReqConsortiaCreate reqConsortiaCreate, System.Action<MsgPb.RetConsortiaCreate> callback);
        public abstract void ReqGuildDissolve(MsgPb.ReqConsortiaDissolve reqConsortiaDissolve, System.Action<MsgPb.RetConsortiaDissolve> callback);
        public abstract void ReqGuildChangeName(MsgPb.ReqConsortiaChangeName reqConsortiaChangeName, System.Action<MsgPb.RetConsortiaChangeName> callback);
        public abstract void ReqGuildChangeIcon(MsgPb.ReqConsortiaChangeIcon reqConsortiaChangeIcon, System.Action<MsgPb.RetConsortiaChangeIcon> callback);
        public abstract void ReqGuildIconList(MsgPb.ReqConsortiaIconList reqConsortiaIconList, System.Action<MsgPb.RetConsortiaIconList> callback);
        public abstract void ReqGuildIconBuy(MsgPb.ReqConsortiaIconBuy reqConsortiaIconBuy, System.Action<MsgPb.RetConsortiaIconBuy> callback);
        public abstract void ReqChangeGuildNotice(MsgPb.ReqConsortiaChangeNotice reqConsortiaChangeNotice, System.Action<MsgPb.RetConsortiaChangeNotice> callback);
        public abstract void ReqReadGuildNotice(MsgPb.ReqConsortiaReadNotice reqConsortiaReadNotice, System.Action<MsgPb.RetConsortiaReadNotice> callback);
        public abstract void ReqGuildRecruit(MsgPb.ReqConsortiaRecruit reqConsortiaRecruit, System.Action<MsgPb.RetConsortiaRecruit> callback);
        public abstract void ReqGuildChangeIntroduce(MsgPb.ReqConsortiaChangeIntroduce reqConsortiaChangeIntroduce, System.Action<MsgPb.RetConsortiaChangeIntroduce> callback);
        public abstract void ReqGuildLogger(MsgPb.ReqConsortiaLogger reqConsortiaLogger, System.Action<MsgPb.RetConsortiaLogger> callback);
        public abstract void ReqGuildMemberList(MsgPb.ReqConsortiaMemberList reqConsortiaMemberList, System.Action<MsgPb.RetConsortiaMemberList> callback);
        public abstract void ReqGuildaApplyList(MsgPb.ReqConsortiaApplyList reqConsortiaApplyList, System.Action<MsgPb.RetConsortiaApplyList> callback);
        public abstract void ReqGuildApply(MsgPb.ReqConsortiaApply reqConsortiaApply, System.Action<MsgPb.RetConsortiaApply> callback);
        public abstract void ReqGuildApplyCancel(MsgPb.ReqConsortiaApplyCancel reqConsortiaApplyCancel, System.Action<MsgPb.RetConsortiaApplyCancel> callback);
        public abstract void ReqGuildApplyClear(MsgPb.ReqConsortiaApplyClear reqConsortiaApplyClear, System.Action<MsgPb.RetConsortiaApplyClear> callback);
        public abstract void ReqGuildApplyLevel(MsgPb.ReqConsortiaApplyLevel reqConsortiaApplyLevel, System.Action<MsgPb.RetConsortiaApplyLevel> callback);
        public abstract void ReqGuildAccept(MsgPb.ReqConsortiaAccept reqConsortiaAccept, System.Action<MsgPb.RetConsortiaAccept> callback);
        public abstract void ReqGuildLeave(MsgPb.ReqConsortiaLeave reqConsortiaLeave, System.Action<MsgPb.RetConsortiaLeave> callback);
        public abstract void ReqGuildContribute(MsgPb.ReqConsortiaContribute reqConsortiaContribute, System.Action<MsgPb.RetConsortiaContribute> callback);
        public abstract void ReqGuildContributeAward(MsgPb.ReqConsortiaContributeAward reqConsortiaContributeAward, System.Action<MsgPb.RetConsortiaContributeAward> callback);
        public abstract void ReqGuildInfo(MsgPb.ReqConsortiaInfo reqConsortiaInfo, System.Action<MsgPb.RetConsortiaInfo> callback);
        /// <summary>
        /// Unlike the others, this one also takes the member record that the position change
        /// applies to.
        /// </summary>
        public abstract void ReqGuildChangePosition(MsgPb.ReqConsortiaChangePosition reqConsortiaChangePosition, GuildMBRData data, System.Action<MsgPb.RetConsortiaChangePosition> callback);
        public abstract void ReqGuildImpeachment(MsgPb.ReqConsortiaImpeachment reqConsortiaImpeachment, System.Action<MsgPb.RetConsortiaImpeachment> callback);
        public abstract void ReqGuildImpeachmentVote(MsgPb.ReqConsortiaImpeachmentVote reqConsortiaImpeachmentVote, System.Action<MsgPb.RetConsortiaImpeachmentVote> callback);
        public abstract void ReqGuildFastJoin(MsgPb.ReqConsortiaFastJoin reqConsortiaFastJoin, System.Action<MsgPb.RetConsortiaFastJoin> callback);
        public abstract void ReqGuildTrainInfo(MsgPb.ReqConsortiaTrainInfo reqConsortiaTrainInfo, System.Action<MsgPb.RetConsortiaTrainInfo> callback);
        public abstract void ReqGuildTrainSkill(MsgPb.ReqConsortiaTrainSkill reqConsortiaTrainSkill, System.Action<MsgPb.RetConsortiaTrainSkill> callback);
        public abstract void ReqGuildTrainJoin(MsgPb.ReqConsortiaTrainJoin reqConsortiaTrainJoin, System.Action<MsgPb.RetConsortiaTrainJoin> callback);
        public abstract void ReqGuildTrainPositionUnlock(MsgPb.ReqConsortiaTrainPositionUnlock reqConsortiaTrainPositionUnlock, System.Action<MsgPb.RetConsortiaTrainPositionUnlock> callback);
        public abstract void ReqGuildTrainAccelerateList(MsgPb.ReqConsortiaTrainAccelerateList reqConsortiaTrainAccelerateList, System.Action<MsgPb.RetConsortiaTrainAccelerateList> callback);
        public abstract void ReqGuildTrainAccelerate(MsgPb.ReqConsortiaTrainAccelerate reqConsortiaTrainAccelerate, System.Action<MsgPb.RetConsortiaTrainAccelerate> callback);
        public abstract void ReqGuildTreasureInfo(MsgPb.ReqConsortiaTreasureInfo reqConsortiaTreasureInfo, System.Action<MsgPb.RetConsortiaTreasureInfo> callback);
        public abstract void ReqGuildTreasureStart(MsgPb.ReqConsortiaTreasureStart reqConsortiaTreasureStart, System.Action<MsgPb.RetConsortiaTreasureStart> callback);
        /// <summary>
        /// Also takes a hero id alongside the request.
        /// </summary>
        public abstract void ReqGuildTreasureEnd(MsgPb.ReqConsortiaTreasureEnd reqConsortiaTreasureEnd, int heroId, System.Action<MsgPb.RetConsortiaTreasureEnd> callback);
        public abstract void ReqGuildTreasureBattle(MsgPb.ReqConsortiaTreasureBattle reqConsortiaTreasureBattle, System.Action<MsgPb.RetConsortiaTreasureBattle> callback);
        public abstract void ReqGuildNoticeAndIntroduce(MsgPb.ReqConsortiaNoticeAndIntroduce reqConsortiaNoticeAndIntroduce, System.Action<MsgPb.RetConsortiaNoticeAndIntroduce> callback);
        public abstract void ReqGuildLotteryInfo(MsgPb.ReqConsortiaLotteryInfo reqConsortiaLotteryInfo, System.Action<MsgPb.RetConsortiaLotteryInfo> callback);
        public abstract void ReqGuildErnie(MsgPb.ReqConsortiaLotteryTry reqConsortiaLotteryTry, System.Action<MsgPb.RetConsortiaLotteryTry> callback);
        public abstract void ReqGuildOneKeyErnie(MsgPb.ReqConsortiaLotteryAutoTry reqConsortiaLotteryAutoTry, System.Action<MsgPb.RetConsortiaLotteryAutoTry> callback);
        public abstract void ReqGuildLotteryAward(MsgPb.ReqConsortiaLotteryAward reqConsortiaLotteryAward, System.Action<MsgPb.RetConsortiaLotteryAward> callback);
        public abstract void ReqGuildLotteryRank(MsgPb.ReqConsortiaLotteryRank reqConsortiaLotteryRank, System.Action<MsgPb.RetConsortiaLotteryRank> callback);
        public abstract void ReqGuildBattleJoin(MsgPb.ReqConsortiaBattleJoin reqConsortiaBattleJoin, System.Action<MsgPb.RetConsortiaBattleJoin> callback);
        public abstract void ReqGuildBattleMemberList(MsgPb.ReqConsortiaBattleMemberList reqConsortiaBattleMemberList, System.Action<MsgPb.RetConsortiaBattleMemberList> callback);
        public abstract void ReqGuildBattleMemberReset(MsgPb.ReqConsortiaBattleMemberReset reqConsortiaBattleMemberReset, System.Action<MsgPb.RetConsortiaBattleMemberReset> callback);
        public abstract void ReqGuildBattleInfo(MsgPb.ReqConsortiaBattleInfo reqConsortiaBattleInfo, System.Action<MsgPb.RetConsortiaBattleInfo> callback);
        public abstract void ReqGuildBattleChangePosition(MsgPb.ReqConsortiaBattleChangePosition reqConsortiaBattleChangePosition, System.Action<MsgPb.RetConsortiaBattleChangePosition> callback);
        public abstract void ReqGuildBattleReportList(MsgPb.ReqConsortiaBattleReportList reqConsortiaBattleReportList, System.Action<MsgPb.RetConsortiaBattleReportList> callback);
        public abstract void ReqGuildExchangeList(MsgPb.ReqConsortiaExchangeList reqConsortiaExchangeList, System.Action<MsgPb.RetConsortiaExchangeList> callback);
        public abstract void ReqGuildExchangeGet(MsgPb.ReqConsortiaExchangeGet reqConsortiaExchangeGet, System.Action<MsgPb.RetConsortiaExchangeGet> callback);
        public abstract void ReqGuildExchangeSend(MsgPb.ReqConsortiaExchangeSend reqConsortiaExchangeSend, System.Action<MsgPb.RetConsortiaExchangeSend> callback);
        public abstract void ReqGuildBossMissionInfo(MsgPb.ReqConsortiaBossMissionInfo reqConsortiaBossMissionInfo, System.Action<MsgPb.RetConsortiaBossMissionInfo> callback);
        public abstract void ReqGuildBossMissionDetail(MsgPb.ReqConsortiaBossMissionDetail reqConsortiaBossMissionDetail, System.Action<MsgPb.RetConsortiaBossMissionDetail> callback);
        public abstract void ReqGuildBossMissionAward(MsgPb.ReqConsortiaBossMissionAward reqConsortiaBossMissionAward, System.Action<MsgPb.RetConsortiaBossMissionAward> callback);
        public abstract void ReqGuildBossMemberHurtList(MsgPb.ReqConsortiaBossMemberHurtList reqConsortiaBossMemberHurtList, System.Action<MsgPb.RetConsortiaBossMemberHurtList> callback);
        public abstract void ReqGuildBossMemberJoinProcessList(MsgPb.ReqConsortiaBossMemberJoinProcessList reqConsortiaBossMemberJoinProcessList, System.Action<MsgPb.RetConsortiaBossMemberJoinProcessList> callback);
        public abstract void ReqGuildBossPassRankList(MsgPb.ReqConsortiaBossPassRankList reqConsortiaBossPassRankList, System.Action<MsgPb.RetConsortiaBossPassRankList> callback);
        public abstract void ReqGuildBossHurtAwardList(MsgPb.ReqConsortiaBossHurtAwardList reqConsortiaBossHurtAwardList, System.Action<MsgPb.RetConsortiaBossHurtAwardList> callback);
        /// <summary>
        /// The automatic battle and ReqGuildBossManualBattleEnd both deliver the same battle-result
        /// reply type.
        /// </summary>
        public abstract void ReqGuildBossAutoBattle(MsgPb.ReqConsortiaBossAutoBattle reqConsortiaBossAutoBattle, System.Action<MsgPb.RetConsortiaBossBattleResult> callback);
        public abstract void ReqGuildBossManualBattleStart(MsgPb.ReqConsortiaBossManualBattleStart reqConsortiaBossManualBattleStart, System.Action<MsgPb.RetConsortiaBossManualBattleStart> callback);
        public abstract void ReqGuildBossManualBattleEnd(MsgPb.ReqConsortiaBossManualBattleEnd reqConsortiaBossManualBattleEnd, System.Action<MsgPb.RetConsortiaBossBattleResult> callback);
        public abstract void ReqGuildPositionAward(MsgPb.ReqConsortiaPositionAward reqConsortiaPositionAward, System.Action<MsgPb.RetConsortiaPositionAward> callback);
        public abstract void ReqGuildBattleList(MsgPb.ReqConsortiaBattleList reqConsortiaBattleList, System.Action<MsgPb.RetConsortiaBattleList> callback);
        public abstract void ReqGuildRedPacketInfo(MsgPb.ReqConsortiaHongbaoInfo reqConsortiaHongbaoInfo, System.Action<MsgPb.RetConsortiaHongbaoInfo> callback);
        public abstract void ReqSendGuildRedPacket(MsgPb.ReqConsortiaSendHongbao reqConsortiaSendHongbao, System.Action<MsgPb.RetConsortiaSendHongbao> callback);
        public abstract void ReqGrabGuildRedPacket(MsgPb.ReqConsortiaGrabHongbao reqConsortiaGrabHongbao, System.Action<MsgPb.RetConsortiaGrabHongbao> callback);
        /// <summary>
        /// This rank request and the next one take no request message, only the reply callback.
        /// </summary>
        public abstract void ReqSendGuildRedPacketRank(System.Action<MsgPb.RetRankListConsortiaHongbaoSendList> callback);
        public abstract void ReqGrabGuildRedPacketRank(System.Action<MsgPb.RetRankListConsortiaHongbaoGrabList> callback);
        public abstract void ReqSingleGuildRedPacketRank(MsgPb.ReqRankListConsortiaHongbaoList reqRankListConsortiaHongbaoList, System.Action<MsgPb.RetRankListConsortiaHongbaoList> callback);

        /// <summary>
        /// Reads OpenLevel and CreateGuildPrize from common config row 1. It also creates the
        /// treasure boss battle controller, the guild battle status and an empty train id list up
        /// front, so they exist before any server data arrives.
        /// </summary>
        public GuildManager()
        {
            this.OpenLevel = StaticData.GetData<CommonObj>(1).society_unlock_lv;
            this.CreateGuildPrize = StaticData.GetData<CommonObj>(1).found_society;
            this.m_treasureBattleController = new game.modules.guild.guildTreasure.boss.TreasureBossBattle();
            this.BattleStatus = new game.modules.guild.guildbattle.GuildBattleStatus();
            this.EmptyTrainID = new List<int>();
            this.NeedShowGuildLevelUp = false;
        }

        /// <summary>
        /// Binds each server push command to its handler on this instance; until this runs, pushes
        /// such as guild changes, joins, leaves and dissolution are not routed here. The handlers
        /// are methods of this object, so an instance built by Instance after Dispose needs its own
        /// call.
        /// </summary>
        public void RegisterServerPush()
        {
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.RET_CONSORTIA_CHG, this.OnGuildDataChange);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.RET_CONSORTIA_POSITION_CHG, this.OnGuildPositionChange);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.RET_CONSORTIA_ACCEPT_NOTIFY, this.OnGuildAcceptNotify);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.RET_CONSORTIA_LEAVE_NOTIFY, this.OnGuildLeaveNotify);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.RET_CONSORTIA_DISSOLVE_NOTIFY, this.OnGuildDissolveNotify);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.RET_CONSORTIA_TRAIN_ACCELERATE_NOTIFY, this.OnGuildTrainAccelerateNotify);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.RET_CONSORTIA_EVERYDAY_RESET, this.OngGuildEveryDayReset);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.RET_CONSORTIA_CHANGE_NOTICE_NOTIFY, this.OnGuildNoticeChangeNotify);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.NOTIFY_CONSORTIA_EXCHANGE_SEND, this.OnGuildNoticeExchangeBeGive);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.NOTIFY_CONSORTIA_TREASURE_BOSS_KILL, this.OnGuildTreasureBossKillNotify);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.NOTIFY_CONSORTIA_BOSS_KILLED, this.OnGuildBossKillNotify);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.NOTIFY_CONSORTIA_IMPEACHMENT_START, this.OnGuildImpeachmentStart);
            jalvonia.game.common.network.NetService.Instance().RegisterFeedback(game.common.Command.RET_CONSORTIA_HONGBAO_RED_POINT, this.OnGuildRedPacketRedPoint);
        }

        /// <summary>
        /// The first read builds a GuildServiceInteraction, and later reads return that same object
        /// until Dispose clears it.
        /// </summary>
        public static GuildManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new GuildServiceInteraction();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Opens the guild info panel on the requested tab, passing the tab through a new model on
        /// each call.
        /// </summary>
        private void OpenInfoView(EGuildInfoTabPageType type)
        {
            var model = new game.modules.guild.guildInfo.GuildInfoModel();
            model.TabPageType = type;
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildInfolView, model);
        }

        /// <summary>
        /// Drops the shared instance so the next Instance read builds a fresh one, and destroys the
        /// level-up tip if one was created.
        /// </summary>
        public void Dispose()
        {
            m_instance = null;
            if (m_guildUpgradeEffect != null)
            {
                UnityEngine.GameObject.Destroy(m_guildUpgradeEffect);
                m_guildUpgradeEffect = null;
                ReportList.Clear();
            }
        }

        /// <summary>
        /// Does nothing unless a level-up is pending. The flag is cleared first, so each level
        /// change plays the tip once. On the first call the prefab is created under the common tip
        /// layer with local scale one and position zero, and it stays hidden until PlayEffect shows
        /// it.
        /// </summary>
        public void ShowUpgradeEffect()
        {
            if (this.NeedShowGuildLevelUp)
            {
                this.NeedShowGuildLevelUp = false;
                if (this.m_guildUpgradeEffect == null)
                {
                    this.m_guildUpgradeEffect = Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGuildLevelUpTips.prefab", null, true);
                    // Passing false keeps the prefab's local layout relative to the new parent
                    // instead of preserving its world position.
                    this.m_guildUpgradeEffect.transform.SetParent(jalvonia.game.common.manager.DOALayerManager.Instance.CommonTipLayer.transform, false);
                    this.m_guildUpgradeEffect.transform.localScale = UnityEngine.Vector3.one;
                    this.m_guildUpgradeEffect.transform.localPosition = UnityEngine.Vector3.zero;
                    this.m_guildUpgradeEffect.SetActive(false);
                }
                this.PlayEffect();
            }
        }

        /// <summary>
        /// Shows the tip and schedules it to hide after 4 seconds. While the tip is already active
        /// the call is ignored, so a second level-up within those 4 seconds neither restarts the
        /// timer nor adds a second delay.
        /// </summary>
        public void PlayEffect()
        {
            if (this.m_guildUpgradeEffect != null && !this.m_guildUpgradeEffect.activeSelf)
            {
                this.m_guildUpgradeEffect.gameObject.SetActive(true);
                // The null check covers the case where Dispose destroys the object before the
                // delay fires.
                Assets.Scripts.lib.superTween.SuperTween.Instance.DelayCall(4f, () => { if (this.m_guildUpgradeEffect != null) this.m_guildUpgradeEffect.gameObject.SetActive(false); });
            }
        }

        /// <summary>
        /// Requests the full guild info with an empty request. The optional callback receives the
        /// reply whatever its retcode, and a null callback simply ends the chain. The join-accept
        /// and daily-reset handlers use this to refresh before they act.
        /// </summary>
        public void SetData(Action<MsgPb.RetConsortiaInfo> retCallback = null)
        {
            GuildDebug.LogClientNomal("请求公会信息！");
            MsgPb.ReqConsortiaInfo reqConsortiaInfo = new MsgPb.ReqConsortiaInfo();
            ReqGuildInfo(reqConsortiaInfo, (MsgPb.RetConsortiaInfo retConsortiaInfo) =>
            {
                if (retCallback == null)
                {
                    return;
                }
                retCallback(retConsortiaInfo);
            });
        }

        /// <summary>
        /// Keeps the cached leader name in step after a rename. It acts only when the player is in
        /// a guild and the current character id equals LeaderId, and it raises isChangeLeaderName
        /// for readers of that flag.
        /// </summary>
        public void UserNameChange()
        {
            if (this.HasGuild && jalvonia.game.common.manager.UserManager.Instance.UserInfo.charid == this.LeaderId)
            {
                this.LeaderName = jalvonia.game.common.manager.UserManager.Instance.UserInfo.charname;
                this.isChangeLeaderName = true;
            }
        }

        /// <summary>
        /// Deserializes a push or reply body as T. On a null result it only logs an error, and
        /// neither action runs. Otherwise dataChange runs before callback, so state updates land
        /// before any follow-up logic; either action may be null, and the handlers below pass their
        /// work in one slot or the other.
        /// </summary>
        public static void CheckResultAndCallback<T>(byte[] bytes, Action<T> dataChange, Action<T> callback)
        {
            T retConsortiaInfo = jalvonia.game.common.network.ProtobufHelper.DeSerialize<T>(bytes);
            if (retConsortiaInfo == null)
            {
                // Concatenating null gives just "== null" as the logged text.
                GuildDebug.LogError(retConsortiaInfo + "== null");
            }
            else
            {
                GuildDebug.LogServiceNomal("service callback: " + retConsortiaInfo);
                if (dataChange != null)
                {
                    dataChange(retConsortiaInfo);
                }
                if (callback != null)
                {
                    callback(retConsortiaInfo);
                }
            }
        }

        /// <summary>
        /// Applies to join guildID, after three checks in order. If the guild feature is locked,
        /// the hint from CheckFuncUnlock is shown when it is not empty. If the player already has a
        /// guild, nothing happens. With 5 or more pending applications (for example a count of 5)
        /// an alert is shown instead of sending the request.
        /// </summary>
        public void ReqJoinGuildCallback(ulong guildID, Action successCallback = null)
        {
            GuildDebug.LogClientNomal("请求申请加入公会");
            string hintData = string.Empty;
            if (jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(game.common.EFuncUnlockType.FuncGuild, out hintData))
            {
                if (this.HasGuild)
                {
                    return;
                }
                if (jalvonia.game.common.manager.UserManager.Instance.UserInfo.consortia_apply_count >= 5)
                {
                    AlertPup.Instance().Alert(GuildTextConst.GuildListViewText4);
                }
                else
                {
                    MsgPb.ReqConsortiaApply reqConsortiaApply = new MsgPb.ReqConsortiaApply();
                    reqConsortiaApply.id = guildID;
                    // successCallback runs only when the reply's retcode is 0.
                    ReqGuildApply(reqConsortiaApply, delegate (MsgPb.RetConsortiaApply retCallback) {
                        if(retCallback.retcode == 0)
                        {
                            if(successCallback != null)
                            {
                                successCallback();
                            }
                        }
                    });
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(hintData))
                {
                    AlertPup.Instance().Alert(hintData);
                }
            }
        }

        /// <summary>
        /// Returns the bonus that guild training skills give to one attribute, as {skill_value[1] /
        /// 100, skill_value[2]}. Only skills with skill_type 1, 2 or 3 count, and skill_value[0] is
        /// compared with the attribute's integer value. The first matching skill wins, and no match
        /// gives {0, 0}. Example: skill_value {4, 250, 30} with an attribute whose int value is 4
        /// gives {2.5, 30}.
        /// </summary>
        public double[] GetGuildSkillAddAttribute(game.common.AttributeType attributeType)
        {
            int length = this.GuildSkillList.Count;
            for (int i = 0; i < length; i++)
            {
                MsgPb.ConsortiaTrainSkillData train = this.GuildSkillList[i];
                SocietySkillObj skillConfig = StaticData.GetData<SocietySkillObj>(train.id);
                if (skillConfig.skill_type == 1 || skillConfig.skill_type == 2 || skillConfig.skill_type == 3)
                {
                    if ((int)attributeType == (int)skillConfig.skill_value[0])
                    {
                        // Dividing by 100f makes the division floating point, so 250 becomes 2.5
                        // rather than the integer 2.
                        return new double[2] { skillConfig.skill_value[1] / 100f, skillConfig.skill_value[2] };
                    }
                }
            }
            return new double[2] { 0, 0};
        }

        /// <summary>
        /// Entry point for the guild function buttons; without a guild it only shows an alert.
        /// Functions listed in DictGuildFuncUnlock need the guild Level to reach the listed value:
        /// with an unlock value of 3 and Level 2, the alert shows 3 and nothing opens. Functions
        /// absent from that dictionary have no level gate, and types without a case below do
        /// nothing.
        /// </summary>
        public void OpenGuildFuncView(EGuildFuncType type)
        {
            if (!this.HasGuild)
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildManagerText1);
            }
            else
            {
                if (StaticConfig.DictGuildFuncUnlock.ContainsKey(type) && (StaticConfig.DictGuildFuncUnlock[type] > this.Level))
                {
                    AlertPup.Instance().Alert(string.Format(GuildTextConst.GuildManagerText2, StaticConfig.DictGuildFuncUnlock[type]));
                    return;
                }
                switch (type)
                {
                    case EGuildFuncType.Contribute:
                        this.OpenInfoView(EGuildInfoTabPageType.Contribution);
                        break;

                    case EGuildFuncType.ExChange:
                        this.OpenInfoView(EGuildInfoTabPageType.Exchange);
                        break;

                    case EGuildFuncType.GuildShop:
                        game.modules.Shop.ShopTool.OpenShop(MsgPb.ShopType.ShopType_Club);
                        break;

                    case EGuildFuncType.TrainningCenter:
                        // Blocks UI raycasts under a named key for 0.2 seconds, then lifts the
                        // same key and starts the loading view, so input is not taken during that
                        // gap.
                        Assets.Scripts.lib.superGraphicRaycast.SuperGraphicRaycast.SetIsOpen(false, "GUILD_TRAINNING_BUTTON_CLICK");
                        Assets.Scripts.lib.superTween.SuperTween.Instance.DelayCall(0.2f, delegate {
                            Assets.Scripts.lib.superGraphicRaycast.SuperGraphicRaycast.SetIsOpen(true, "GUILD_TRAINNING_BUTTON_CLICK");
                            game.modules.loading.UILoadingView.Loading(jalvonia.game.common.ui.ModuleVoAssemble.guildTrainCenter,GuildCommonUse.GetGuildTrainViewLoadData(), UIRandomLoadingTools.LoadingSituation.GuildTraining, null, true);
                        });                   
                        break;

                    case EGuildFuncType.STRC:
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildSkillView, null);
                        break;

                    case EGuildFuncType.Treasure:
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildTreasureScene, null);
                        break;

                    case EGuildFuncType.GuildBattle:
                        {
                            // Guild battle has its own unlock check and also needs WasInBattle;
                            // each failed check shows its alert and stops.
                            string hintData = string.Empty;
                            if (!jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(game.common.EFuncUnlockType.FuncGuildBattle, out hintData))
                            {
                                if (!string.IsNullOrEmpty(hintData))
                                {
                                    AlertPup.Instance().Alert(hintData);
                                }
                                return;
                            }
                            if (!this.WasInBattle)
                            {
                                AlertPup.Instance().Alert(GuildTextConst.BattleText14);
                                return;
                            }
                            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildBattleView, null);
                            break;
                        }
                    case EGuildFuncType.Member:
                        this.OpenInfoView(EGuildInfoTabPageType.Member);
                        break;

                    case EGuildFuncType.Log:
                        this.OpenInfoView(EGuildInfoTabPageType.Log);
                        break;

                    case EGuildFuncType.Check:
                        this.OpenInfoView(EGuildInfoTabPageType.Check);
                        break;

                    case EGuildFuncType.Lottery:
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildLotteryView, null);
                        break;

                    case EGuildFuncType.Rank:
                        var model = new game.modules.ranking.RankingListViewModel();
                        model.PageLabelType = game.modules.ranking.RANKING_PAGE_LABEL_TYPE.ENUM_RANKING_PAGE_LABEL_TYPE_GH;
                        model.SubPageLabelType = game.modules.ranking.RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GHZDL;
                        WrapViewManager.Instance.WrapView(game.common.EFuncUnlockType.JTotalRank, new object[] { model });
                        break;

                    case EGuildFuncType.Notice:
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildNotice, null);
                        break;

                    case EGuildFuncType.Pool:
                        SwimmingManager.Instance.OpenSwimmingView(true);
                        break;

                    case EGuildFuncType.Scene:
                        AssemblyCSharp.CommonUITool.ShowFlower(true);
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildSceneView, null);
                        break;

                    case EGuildFuncType.BossLevel:
                        // HasLeave blocks the boss panel and shows an alert instead.
                        if (this.HasLeave)
                        {
                            AlertPup.Instance().Alert(GuildTextConst.GuildBossText21);
                        }
                        else
                        {
                            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildBossMainView, null);
                        }
                        break;

                    case EGuildFuncType.GovernmentOfficial:
                        // OldPosition is read as a member position, and only Elite, ViceChairman
                        // and Leader may open the position award panel. NotifyExitGuild resets
                        // OldPosition to 0.
                        EGuildMBRPositionType newType = (EGuildMBRPositionType)this.OldPosition;
                        bool isOpen = ((newType == EGuildMBRPositionType.Elite) || (newType == EGuildMBRPositionType.ViceChairman)) || (newType == EGuildMBRPositionType.Leader);
                        if (isOpen)
                        {
                            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildPositionAwardView);
                        }
                        else
                        {
                            AlertPup.Instance().Alert(GuildTextConst.BattleText12);
                        }
                        break;

                    case EGuildFuncType.RedPacketEnter:
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildRedPacketEnterView, null);
                        break;

                    case EGuildFuncType.RedPacketMainView:
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildRedPacketMainView, null);
                        break;
                }
            }
        }

        /// <summary>
        /// Fetches treasure info from the server, then opens a panel for areaId with a model built
        /// from the reply.
        /// </summary>
        public void OpenTreasureBossView(int areaId)
        {
            GuildDebug.LogClientNomal("请求公会寻宝数据");
            MsgPb.ReqConsortiaTreasureInfo reqConsortiaTreasureInfo = new MsgPb.ReqConsortiaTreasureInfo();
            ReqGuildTreasureInfo(reqConsortiaTreasureInfo, (MsgPb.RetConsortiaTreasureInfo retCallback) =>
            {
                List<SocietyTreasureAreaObj> tableListTreasure = StaticData.GetList<SocietyTreasureAreaObj>();
                // Remaining challenges are the config limit minus the reply's challenge_times; for
                // example, 5 - 2 = 3.
                int surplusTimes = StaticData.GetData<CommonObj>(1).society_treasure_boss_time - retCallback.challenge_times;
                MsgPb.ConsortiaTreasureInfo treasureInfo = null;
                // Takes the first reply item whose area_id matches the requested area as the
                // panel's data.
                for (int i = 0; i < retCallback.items.Count; i++)
                {
                    if (retCallback.items[i].area_id == areaId)
                    {
                        treasureInfo = retCallback.items[i];
                        break;
                    }
                }
                var model = new game.modules.guild.guildTreasure.common.GuildTreasureHuntModel();
                model.AreaId = treasureInfo.area_id;
                model.MsgData = treasureInfo;
                model.SurplusTimes = surplusTimes;
                // The panel is chosen by the LeftHp that StartTreasureBattle stored, not by this
                // reply: 0 or below opens the info panel, and anything else opens the boss view.
                if (this.LeftHp <= 0)
                {
                    jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildTreasureHuntInfo, model);
                }
                else
                {
                    jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildTreasureHuntBossView, model);
                }
            });
        }

        /// <summary>
        /// Stores the battle context on the manager before starting. This covers the area, the boss
        /// HP at the start, the HP left according to the reply, the round count (the number of
        /// sequence entries) and the reply itself. It then hands the reply and the area's
        /// custome_id to the controller. The LeftHp stored here later decides which panel
        /// OpenTreasureBossView opens.
        /// </summary>
        public void StartTreasureBattle(MsgPb.ConsortiaTreasureInfo info, MsgPb.RetConsortiaTreasureBattle battleRetInfo)
        {
            this.AreaId = info.area_id;
            SocietyTreasureAreaObj bossConfig = StaticData.GetData<SocietyTreasureAreaObj>(info.area_id);
            this.StartHp = info.boss_hp;
            this.LeftHp = battleRetInfo.left_hp;
            this.Round = battleRetInfo.seq.seqs.Count;
            this.BattleInfo = battleRetInfo;
            this.m_treasureBattleController.StartBattle(battleRetInfo, bossConfig.custome_id);
        }

        /// <summary>
        /// Only tells the controller to end the battle; the stored battle fields are left as they
        /// are.
        /// </summary>
        public void EndTreasureBattle()
        {
            this.m_treasureBattleController.EndBattle();
        }

        /// <summary>
        /// Applies an incremental guild change push, and ignores it when the player has no guild.
        /// The *_chg fields are added to the current values, while today_exp replaces TodayExp
        /// outright.
        /// </summary>
        private void OnGuildDataChange(byte[] obj)
        {
            if (this.HasGuild)
            {
                CheckResultAndCallback<MsgPb.ConsortiaChg>(obj, delegate (MsgPb.ConsortiaChg retResult) {
                    this.TodayContributePeople += retResult.today_contribute_people_chg;
                    // The same delta raises both the total liveness and today's liveness.
                    this.GuildTotalLiveness += retResult.today_contribute_chg;
                    this.GuildTodayTotalLiveness += retResult.today_contribute_chg;
                    // An empty name or a zero icon means that field is unchanged.
                    if (!string.IsNullOrEmpty(retResult.name))
                    {
                        this.Name = retResult.name;
                    }
                    if (retResult.icon != 0)
                    {
                        this.Icon = retResult.icon;
                    }
                    // The level before the update, compared at the end to detect a level-up.
                    int level = this.Level;
                    if (retResult.exp_chg != 0)
                    {
                        this.Exp += retResult.exp_chg;
                        this.TodayExp = retResult.today_exp;
                        // The ID of the last config entry caps the level.
                        int max = StaticData.GetList<SocietyLevelObj>().Count;
                        int maxID = StaticData.GetList<SocietyLevelObj>()[max - 1].ID;
                        // Raises Level one step at a time while the current level's exp_all is
                        // below Exp. Example: at Level 2 with exp_all 1000, Exp reaching 1200
                        // moves the guild to 3; if level 3's exp_all is 2500, the loop stops
                        // there. Config rows are looked up by level number.
                        for (SocietyLevelObj levelConfig = StaticData.GetData<SocietyLevelObj>(this.Level); levelConfig.exp_all < this.Exp && this.Level < maxID; levelConfig = StaticData.GetData<SocietyLevelObj>(this.Level))
                        {
                            this.Level += 1;
                        }
                        // The member cap follows the new level.
                        this.MaxPeopleCount = StaticData.GetData<SocietyLevelObj>(this.Level).people_num;
                    }
                    // Merges the changed training skills by type: an entry of the same type is
                    // replaced, and an unknown type is appended. For each changed skill, the inner
                    // while(true) moves index forward until a type matches or the list ends, then
                    // writes the skill, advances i and breaks.
                    int i = 0;
                    while (i < retResult.train_skill_chg.Count)
                    {
                        MsgPb.ConsortiaTrainSkillData train = retResult.train_skill_chg[i];
                        MsgPb.ConsortiaTrainSkillData selfData = null;
                        int selfDataVoIndex = 0;
                        int index = 0;
                        while (true)
                        {
                            if (index < this.GuildSkillList.Count)
                            {
                                if (this.GuildSkillList[index].type != train.type)
                                {
                                    index++;
                                    continue;
                                }
                                selfData = this.GuildSkillList[index];
                                selfDataVoIndex = index;
                            }
                            if (selfData == null)
                            {
                                this.GuildSkillList.Add(train);
                            }
                            else
                            {
                                this.GuildSkillList[selfDataVoIndex] = train;
                            }
                            i++;
                            break;
                        }
                    }
                    // Dispatched on every change, whether or not the level moved.
                    Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("GUILD_CONTRIBUTE_CHANGE");
                    // On a level-up the tip is marked pending. It plays at once only while the
                    // guild scene view is open (State 1); otherwise a later ShowUpgradeEffect call
                    // plays it. A fight power change is dispatched as well.
                    if (this.Level != level)
                    {
                        this.NeedShowGuildLevelUp = true;
                        if (jalvonia.game.common.ui.ModuleVoAssemble.guildSceneView.State == 1)
                        {
                            this.ShowUpgradeEffect();
                        }
                        Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("FightPowerChange");
                    }
                }, null);
            }
        }

        private void OnGuildPositionChange(byte[] obj)
        {
        }

        /// <summary>
        /// Handles a join-accept push. Any pending level-up tip is cancelled, and the full guild
        /// info is refreshed through SetData. The enter events are sent only when that refresh
        /// returns retcode 0.
        /// </summary>
        private void OnGuildAcceptNotify(byte[] obj)
        {
            CheckResultAndCallback<MsgPb.RetConsortiaAcceptNotify>(obj, delegate (MsgPb.RetConsortiaAcceptNotify retConsortiaAcceptNotify) {
                GuildDebug.LogServiceNomal("加入的公会id:" + retConsortiaAcceptNotify.consortia_id);
                NeedShowGuildLevelUp = false;
                SetData(delegate(MsgPb.RetConsortiaInfo value){
                    if (value.retcode == 0)
                    {
                        NotifyEnterGuild();
                    }
                });
               
            }, null);
        }

        /// <summary>
        /// Handles a leave push: it clears membership and training skills and shows one of two
        /// alerts, depending on whether role_id is the current character, and then runs the exit
        /// cleanup.
        /// </summary>
        private void OnGuildLeaveNotify(byte[] obj)
        {
            CheckResultAndCallback<MsgPb.RetConsortiaLeaveNotify>(obj, delegate (MsgPb.RetConsortiaLeaveNotify retConsortiaLeaveNotify) {
                this.NeedShowGuildLevelUp = false;
                this.HasGuild = false;
                this.GuildSkillList.Clear();
                if (retConsortiaLeaveNotify.role_id != jalvonia.game.common.manager.UserManager.Instance.UserInfo.charid)
                {
                    AlertPup.Instance().Alert(GuildTextConst.GuildManagerText6);
                }
                else
                {
                    AlertPup.Instance().Alert(GuildTextConst.GuildManagerText5);
                }
                this.NotifyExitGuild();
            }, null);
        }

        /// <summary>
        /// Handles dissolution with the same cleanup as a leave, plus its own alert.
        /// </summary>
        private void OnGuildDissolveNotify(byte[] obj)
        {
            CheckResultAndCallback<MsgPb.RetConsortiaDissolveNotify>(obj, delegate (MsgPb.RetConsortiaDissolveNotify retConsortiaDissolveNotify) {
                this.NeedShowGuildLevelUp = false;
                this.HasGuild = false;
                this.GuildSkillList.Clear();
                AlertPup.Instance().Alert(GuildTextConst.GuildManagerText4);
                this.NotifyExitGuild();
            }, null);
        }

        /// <summary>
        /// Dispatches FightPowerChange before GUILD_ENTER_NOTIFY.
        /// </summary>
        protected void NotifyEnterGuild()
        {
            Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("FightPowerChange");
            Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("GUILD_ENTER_NOTIFY");
        }

        /// <summary>
        /// Exit cleanup: resets the battle effect flags and OldPosition and dispatches a fight
        /// power change. If any guild panel is open (State 1), the main game panel is opened once
        /// and the scan stops. GUILD_EXIT_NOTIFY goes out last, after that panel switch.
        /// </summary>
        protected void NotifyExitGuild()
        {
            this.HasPlayNormalBattleEffect = false;
            this.HasPlayEliteBattleEffect = false;
            this.HasPlayCommanderBattleEffect = false;
            this.OldPosition = 0;
            Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("FightPowerChange");

            if (AllGuildPanelVo != null)
            {
                for (int i = 0; i < AllGuildPanelVo.Count; i++)
                {
                    if (AllGuildPanelVo[i].State == 1)
                    {
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.GameMain);
                        break;
                    }
                }
            }
            Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("GUILD_EXIT_NOTIFY");
        }

        /// <summary>
        /// Only relays the push as an event; the message content is not read.
        /// </summary>
        private void OnGuildTrainAccelerateNotify(byte[] obj)
        {
            CheckResultAndCallback<MsgPb.RetConsortiaTrainAccelerateNotify>(obj, delegate(MsgPb.RetConsortiaTrainAccelerateNotify retConsortiaTrainAccelerateNotify){
                Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("GUILD_TRAIN_ACCELERATE_NOTIFY");
            }, null);
        }

        /// <summary>
        /// On the daily reset the guild info is refreshed first. The exchange and boss counters are
        /// zeroed in the reply callback whatever its retcode, so GUILD_EVERYDAY_RESET listeners see
        /// both the refreshed data and the cleared counters.
        /// </summary>
        private void OngGuildEveryDayReset(byte[] obj)
        {
            CheckResultAndCallback<MsgPb.ConsortiaEverydayResetChg>(obj, delegate (MsgPb.ConsortiaEverydayResetChg consortiaEverydayResetChg) {
                SetData(delegate(MsgPb.RetConsortiaInfo retCallback){
                    this.ExchangeTodayAskForCount = 0;
                    this.ExchangeTodaySendUser.Clear();
                    this.BossLevelChallengeTimes = 0;
                    Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("GUILD_EVERYDAY_RESET");
                });
            }, null);
        }

        /// <summary>
        /// A changed notice is marked unread before the event goes out.
        /// </summary>
        private void OnGuildNoticeChangeNotify(byte[] obj)
        {
            CheckResultAndCallback<MsgPb.RetConsortiaChangeNoticeNotify>(obj, delegate (MsgPb.RetConsortiaChangeNoticeNotify retConsortiaChangeNoticeNotify) {
                this.HasReadNotice = false;
                Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("GUILD_NOTICE_CHANGE_NOTIFY");
            }, null);
        }

        /// <summary>
        /// The parsed message is not read; a successful parse is all that gates the flag and the
        /// event.
        /// </summary>
        private void OnGuildNoticeExchangeBeGive(byte[] obj)
        {
            CheckResultAndCallback<MsgPb.RetConsortiaChangeNoticeNotify>(obj, delegate (MsgPb.RetConsortiaChangeNoticeNotify retConsortiaChangeNoticeNotify) {
                this.ExchangeHaveSendNotify = true;
                Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("GUILD_EXCHANGE_BE_GIVE");
            }, null);
        }

        private void OnGuildTreasureBossKillNotify(byte[] obj)
        {
            // Only the callback slot is used. A new area_id is recorded once, and the new-area
            // flag is set only while the treasure scene is closed (State 0).
            CheckResultAndCallback<MsgPb.NotifyConsortiaTreasureBossKill>(obj, null, delegate (MsgPb.NotifyConsortiaTreasureBossKill retConsortiaTreasureBossKill) {
                if (!this.UnlockTreasureArea.Contains(retConsortiaTreasureBossKill.area_id))
                {
                    this.UnlockTreasureArea.Add(retConsortiaTreasureBossKill.area_id);
                    if (jalvonia.game.common.ui.ModuleVoAssemble.guildTreasureScene.State == 0)
                    {
                        Instance.HasNewGuildTreasureAreaCanSearch = true;
                    }
                }
            });
            // These two lines run after the call returns, whether or not the body parsed.
            this.FreeTreasureAreaCount++;
            Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("GUILD_TREASURE_BOSS_KILL");
        }

        private void OnGuildBossKillNotify(byte[] obj)
        {
            // A mission id is added to BossLevelAward only when has_award is false and the id is
            // not already there, so the list holds no duplicates.
            CheckResultAndCallback<MsgPb.NotifyConsortiaBossKilled>(obj, null, delegate (MsgPb.NotifyConsortiaBossKilled callback) {
                if (!callback.has_award && !this.BossLevelAward.Contains(callback.mission_id))
                {
                    this.BossLevelAward.Add(callback.mission_id);
                }
                // Listeners receive the mission id as data[0] of the event.
                Assets.Scripts.lib.eventBus.SimpleEvent e = new Assets.Scripts.lib.eventBus.SimpleEvent("GUILD_BOSS_KILLED");
                e.data = new object[1];
                e.data[0] = callback.mission_id;
                Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(e);
            });
        }

        /// <summary>
        /// Stores the role id and name carried by the impeachment-start push; no event is
        /// dispatched.
        /// </summary>
        private void OnGuildImpeachmentStart(byte[] obj)
        {
            CheckResultAndCallback<MsgPb.NotifyConsortiaImpeachmentStart>(obj, null, delegate (MsgPb.NotifyConsortiaImpeachmentStart callback) {
                this.ImpeachmentId = callback.impeachment_role_id;
                this.ImpeachmentName = callback.impeachment_name;
            });
        }

        /// <summary>
        /// Sets the red packet flag, announces it on the event bus and asks the right-side notice
        /// manager to refresh its activity state.
        /// </summary>
        private void OnGuildRedPacketRedPoint(byte[] obj)
        {
            GuildManager.CheckResultAndCallback<MsgPb.RetConsortiaHongbaoRedPoint>(obj, null, delegate (MsgPb.RetConsortiaHongbaoRedPoint callback) {
                this.HaveRedPacket = true;
                Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("GUILD_RED_PACKET_HAVE_NEW");
                game.common.manager.RightNoticeManager.Instance.TriggerActivityRefreshEvent();
            });
        }
    }
}
