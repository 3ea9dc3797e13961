/*
 * Sends each guild request to the game server and, when the matching reply arrives, updates the
 * guild state kept in the base manager before handing the reply on. Every method passes CallRemote
 * a request command and its reply command, then gives the reply bytes to CheckResultAndCallback
 * with an optional handler that receives the typed reply. Most handlers change local fields only
 * when retcode is 0, some turn retcodes into alert popups, and a few dispatch event-bus events so
 * listeners can refresh. Creating a guild, and removing another member, answer the caller only
 * after a follow-up SetData reload finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using game.common;
using MsgPb;
using game.modules.guild.guildList;
using game.modules.guild.guildbosslevel;
using game.modules.guild.guildInfo;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using Object = UnityEngine.Object;
using Assets.Scripts.lib.eventBus;
namespace game.modules.guild
{
    /// <summary>
    /// Overrides each GuildManager request method with a server call. The fields it writes, such as
    /// ID, HasGuild, counters and id lists, are inherited from GuildManager, so state set by one
    /// reply is read by the next.
    /// </summary>
    public class GuildServiceInteraction : GuildManager
    {
        /// <summary>
        /// Remote-call service held for almost every request. The two red-packet ranking requests
        /// near the end call DOAService.Instance directly instead of using this field.
        /// </summary>
        private DOAService doaService = DOAService.Instance;
        public GuildServiceInteraction() : base()
        {
        }

        //请求公会列表
        public override void ReqGuildListData(ReqConsortiaList reqConsortiaList, Action<RetConsortiaList> callback)
        {
            // Pure pass-through. Passing null as the handler means no local state changes, and the
            // caller's callback is handed to CheckResultAndCallback unchanged, so the list is
            // never cached here.
            doaService.CallRemote(Command.REQ_CONSORTIA_LIST, reqConsortiaList, Command.RET_CONSORTIA_LIST, (bytes) =>
            {
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //搜索公会
        public override void ReqGuildSearch(ReqConsortiaSearch reqConsortiaSearch, Action<RetConsortiaSearch> callback)
        {
            // Search results are not cached. The caller alone receives them through the callback.
            doaService.CallRemote(Command.REQ_CONSORTIA_SEARCH, reqConsortiaSearch, Command.RET_CONSORTIA_SEARCH, (bytes) =>
            {
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会排行榜
        public override void ReqGuildRank(ReqConsortiaRank reqConsortiaRank, Action<RetConsortiaRank> callback)
        {
            // The rank reply is only forwarded. Nothing in the manager keeps the ranking.
            doaService.CallRemote(Command.REQ_CONSORTIA_RANK, reqConsortiaRank, Command.RET_CONSORTIA_RANK, (bytes) =>
            {
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会创建
        public override void ReqGuildCreate(ReqConsortiaCreate reqConsortiaCreate, Action<RetConsortiaCreate> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_CREATE, reqConsortiaCreate, Command.RET_CONSORTIA_CREATE, (bytes) =>
            {
                // Here the handler is supplied and null is passed as the callback, so this handler
                // alone decides when the caller hears back: at once on a non-zero retcode, and on
                // success only after the guild data reload has finished.
                CheckResultAndCallback<RetConsortiaCreate>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        if (callback != null)
                        {
                            callback(retCallback);
                        }
                        return;
                    }
                    // The guild id is taken from the reply and stored before the reload is
                    // started, so ID already holds the new guild when SetData runs.
                    ID = retCallback.consortia_id;
                    // SetData takes a completion callback. The enter-guild notification and the
                    // caller's callback both run inside it, so both happen only after the reload
                    // completes.
                    SetData((retInfo) =>
                    {
                        NotifyEnterGuild();
                        if (callback != null)
                        {
                            callback(retCallback);
                        }
                    });
                }, null);
            });
        }
        //公会解散
        public override void ReqGuildDissolve(ReqConsortiaDissolve reqConsortiaDissolve, Action<RetConsortiaDissolve> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_DISSOLVE, reqConsortiaDissolve, Command.RET_CONSORTIA_DISSOLVE, (bytes) =>
            {
                // Only a successful reply clears HasGuild. The caller's callback is passed through
                // to CheckResultAndCallback as given.
                CheckResultAndCallback<RetConsortiaDissolve>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Only the membership flag is reset here. Other guild fields such as ID,
                    // Notice or the skill list keep their last values.
                    HasGuild = false;
                }, callback);
            });
        }
        //修改公会名字
        public override void ReqGuildChangeName(ReqConsortiaChangeName reqConsortiaChangeName, Action<RetConsortiaChangeName> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_CHANGE_NAME, reqConsortiaChangeName, Command.RET_CONSORTIA_CHANGE_NAME, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaChangeName>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0){
                        return;
                    }
                    // The rename counter is copied from the reply instead of being adjusted
                    // locally, so the server's figure replaces whatever the client held.
                    ChangeNameTimes = retCallback.change_name_times;
                }, callback);
            });
        }
        //公会修改头像
        public override void ReqGuildChangeIcon(ReqConsortiaChangeIcon reqConsortiaChangeIcon, Action<RetConsortiaChangeIcon> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_CHANGE_ICON, reqConsortiaChangeIcon, Command.RET_CONSORTIA_CHANGE_ICON, (bytes) =>
            {
                // No local field records the new icon. The caller only gets the reply through the
                // callback.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //请求公会的图标列表
        public override void ReqGuildIconList(ReqConsortiaIconList reqConsortiaIconList, Action<RetConsortiaIconList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_ICON_LIST, reqConsortiaIconList, Command.RET_CONSORTIA_ICON_LIST, (bytes) =>
            {
                // The available icon list is not cached, so each call reaches the server.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //购买公会图标
        public override void ReqGuildIconBuy(ReqConsortiaIconBuy reqConsortiaIconBuy, Action<RetConsortiaIconBuy> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_ICON_BUY, reqConsortiaIconBuy, Command.RET_CONSORTIA_ICON_BUY, (bytes) =>
            {
                // A purchase changes no local icon data here. Any follow-up refresh is up to the
                // caller.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //修改公会公告
        public override void ReqChangeGuildNotice(ReqConsortiaChangeNotice reqConsortiaChangeNotice, Action<RetConsortiaChangeNotice> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_CHANGE_NOTICE, reqConsortiaChangeNotice, Command.RET_CONSORTIA_CHANGE_NOTICE, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaChangeNotice>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // The new notice text comes from the request, not the reply. The server's
                    // success code is what allows the local copy to change.
                    Notice = reqConsortiaChangeNotice.notice;
                }, callback);
            });
        }
        //阅读公会公告
        public override void ReqReadGuildNotice(ReqConsortiaReadNotice reqConsortiaReadNotice, Action<RetConsortiaReadNotice> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_READ_NOTICE, reqConsortiaReadNotice, Command.RET_CONSORTIA_READ_NOTICE, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaReadNotice>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // The read flag is set only after the server confirms, so a failed call leaves
                    // the notice marked unread.
                    HasReadNotice = true;
                }, callback);
            });
        }
        //公会招募
        public override void ReqGuildRecruit(ReqConsortiaRecruit reqConsortiaRecruit, Action<RetConsortiaRecruit> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_RECRUIT, reqConsortiaRecruit, Command.RET_CONSORTIA_RECRUIT, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaRecruit>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // The daily recruit count is kept locally by adding one for each successful
                    // recruit. It is not read back from the reply.
                    TodayRecruitTimes += 1;
                }, callback);
            });
        }
        //修改公会简介
        public override void ReqGuildChangeIntroduce(ReqConsortiaChangeIntroduce reqConsortiaChangeIntroduce, Action<RetConsortiaChangeIntroduce> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_CHANGE_INTRODUCE, reqConsortiaChangeIntroduce, Command.RET_CONSORTIA_CHANGE_INTRODUCE, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaChangeIntroduce>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // As with the notice, the introduction text is copied from the request once
                    // the reply reports success.
                    Introduce = reqConsortiaChangeIntroduce.introduce;
                }, callback);
            });
        }
        //请求公会日志
        public override void ReqGuildLogger(ReqConsortiaLogger reqConsortiaLogger, Action<RetConsortiaLogger> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_LOGGER, reqConsortiaLogger,Command.RET_CONSORTIA_LOGGER, (bytes) =>
            {
                // The log reply is only forwarded. No log entries are stored in the manager.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //请求公会成员列表
        public override void ReqGuildMemberList(ReqConsortiaMemberList reqConsortiaMemberList, Action<RetConsortiaMemberList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_MEMBER_LIST, reqConsortiaMemberList, Command.RET_CONSORTIA_MEMBER_LIST, (bytes) =>
            {
                // Besides delivering the list, each successful member-list reply refreshes four
                // guild summary figures, so opening the member list also updates them.
                CheckResultAndCallback<RetConsortiaMemberList>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Total head count, elite count, vice-chairman count and combat power are all
                    // replaced together from the same reply.
                    CurrentPeopleCount = retCallback.total;
                    EliteNum = retCallback.elite_count;
                    ViceChairmanNum = retCallback.sub_chairman_count;
                    FightPower = retCallback.force_value;
                }, callback);
            });
        }
        //请求管理中的公会申请列表
        public override void ReqGuildaApplyList(ReqConsortiaApplyList reqConsortiaApplyList, Action<RetConsortiaApplyList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_APPLY_LIST, reqConsortiaApplyList, Command.RET_CONSORTIA_APPLY_LIST, (bytes) =>
            {
                // Pending applications are forwarded without local bookkeeping, so no apply count
                // is kept here.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //申请加入公会
        public override void ReqGuildApply(ReqConsortiaApply reqConsortiaApply, Action<RetConsortiaApply> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_APPLY, reqConsortiaApply, Command.RET_CONSORTIA_APPLY, (bytes) =>
            {
                // The alert for each outcome is raised here, so callers need not show their own.
                // The caller's callback is still passed through.
                CheckResultAndCallback<RetConsortiaApply>(bytes, (retCallback) =>
                {
                    GuildDebug.LogServiceNomal("申请加入公会返回值 retcode= " + retCallback.retcode);
                    // The retcode is cast to the list view's enum. Values that match no listed
                    // case reach default and raise no alert.
                    switch ((GuildListView.EApplyRetcodeType)retCallback.retcode)
                    {
                        case GuildListView.EApplyRetcodeType.Success:
                            // Only the success path logs the target guild id, which is read from
                            // the request.
                            GuildDebug.LogServiceNomal("申请公会成功 guildID = " + reqConsortiaApply.id);
                            AlertPup.Instance().Alert(GuildTextConst.GuildListViewText5);
                            break;
                        case GuildListView.EApplyRetcodeType.Inexistence:
                            AlertPup.Instance().Alert(GuildTextConst.GuildListViewText6);
                            break;
                        case GuildListView.EApplyRetcodeType.HasApply:
                            AlertPup.Instance().Alert(GuildTextConst.GuildListViewText7);
                            break;
                        case GuildListView.EApplyRetcodeType.InternalError:
                            AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                            break;
                        case GuildListView.EApplyRetcodeType.Full:
                            AlertPup.Instance().Alert(GuildTextConst.GuildListViewText8);
                            break;
                        case GuildListView.EApplyRetcodeType.NoPassCondition:
                            AlertPup.Instance().Alert(GuildTextConst.GuildListViewText9);
                            break;
                        case GuildListView.EApplyRetcodeType.BeyondCount:
                            AlertPup.Instance().Alert(GuildTextConst.GuildListViewText10);
                            break;
                        case GuildListView.EApplyRetcodeType.InCD:
                            AlertPup.Instance().Alert(GuildTextConst.GuildListViewText11);
                            break;
                        default:
                            break;
                    }
                }, callback);
            });
        }
        //取消申请
        public override void ReqGuildApplyCancel(ReqConsortiaApplyCancel reqConsortiaApplyCancel, Action<RetConsortiaApplyCancel> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_APPLY_CANCEL, reqConsortiaApplyCancel, Command.RET_CONSORTIA_APPLY_CANCEL, (bytes) =>
            {
                // Cancelling an application updates nothing locally. The caller gets the reply
                // directly.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //一键清除公会申请
        public override void ReqGuildApplyClear(ReqConsortiaApplyClear reqConsortiaApplyClear, Action<RetConsortiaApplyClear> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_APPLY_CLEAR, reqConsortiaApplyClear, Command.RET_CONSORTIA_APPLY_CLEAR, (bytes) =>
            {
                // Clearing all applications is forwarded only. No local apply list is emptied
                // here.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //修改申请条件
        public override void ReqGuildApplyLevel(ReqConsortiaApplyLevel reqConsortiaApplyLevel, Action<RetConsortiaApplyLevel> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_APPLY_LEVEL, reqConsortiaApplyLevel,Command.RET_CONSORTIA_APPLY_LEVEL, (bytes) =>
            {
                // On success the requested level and review flag are stored from the request, and
                // the event lets listeners redraw. On a non-zero retcode nothing changes and no
                // event fires.
                CheckResultAndCallback<RetConsortiaApplyLevel>(bytes, (retResult) =>
                {
                    if (retResult.retcode == 0)
                    {
                        ApplyLevel = reqConsortiaApplyLevel.apply_level;
                        NeedReview = reqConsortiaApplyLevel.need_review;
                        EventBus.Instance.Dispatch("GUILD_CHANGE_APPLY_LEVEL_SUCCESS");
                    }
                }, callback);
            });
        }
        //接受申请加入公会
        public override void ReqGuildAccept(ReqConsortiaAccept reqConsortiaAccept, Action<RetConsortiaAccept> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_ACCEPT,reqConsortiaAccept,Command.RET_CONSORTIA_ACCEPT, (bytes) =>
            {
                // Accepting an applicant does not touch the head count. CurrentPeopleCount changes
                // only when the member list is fetched again.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //离开公会
        public override void ReqGuildLeave(ReqConsortiaLeave reqConsortiaLeave, Action<RetConsortiaLeave> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_LEAVE, reqConsortiaLeave, Command.RET_CONSORTIA_LEAVE, (bytes) =>
            {
                // As in creation, null is passed as the callback, so the code below chooses when,
                // and whether, the caller is answered.
                CheckResultAndCallback<RetConsortiaLeave>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }

                    // A leave request can name the current player or another member. Only when it
                    // names the current player does the client drop its guild state, its guild
                    // skills and fire the exit notification. Otherwise the guild data is refreshed
                    // so the member list reflects the removal.
                    if (reqConsortiaLeave.role_id == UserManager.Instance.UserInfo.charid)
                    {
                        // The skill list is cleared together with the membership flag, so no guild
                        // skills are left in the list after the player exits.
                        GuildSkillList.Clear();
                        HasGuild = false;
                        NotifyExitGuild();
                        if (callback != null)
                        {
                            callback(retCallback);
                        }
                        return;
                    }
                    SetData((retInfo) =>
                    {
                        if (callback != null)
                        {
                            callback(retCallback);
                        }
                    });
                }, null);
            });
        }
        //公会贡献
        public override void ReqGuildContribute(ReqConsortiaContribute reqConsortiaContribute, Action<RetConsortiaContribute> callback)
        {
            // Contribution replies carry the player's new totals, which replace the local ones on
            // success.
            doaService.CallRemote(Command.REQ_CONSORTIA_CONTRIBUTE, reqConsortiaContribute, Command.RET_CONSORTIA_CONTRIBUTE, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaContribute>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Five contribution figures are replaced from the reply, and only then is the
                    // event dispatched, so listeners read the updated values.
                    SelfTodayTotalLiveness = retCallback.today_contribute;
                    TodayContributeTimes = retCallback.today_contribute_times;
                    SelfTotalLiveness = retCallback.total_contribute;
                    SelfTodayContributeExp = retCallback.today_exp;
                    SelfTotalContributeExp = retCallback.total_exp;
                    EventBus.Instance.Dispatch("GUILD_CONTRIBUTE_TIMES_CHANGE");
                }, callback);
            });
        }
        //领取公会贡献奖励
        public override void ReqGuildContributeAward(ReqConsortiaContributeAward reqConsortiaContributeAward, Action<RetConsortiaContributeAward> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_CONTRIBUTE_AWARD, reqConsortiaContributeAward, Command.RET_CONSORTIA_CONTRIBUTE_AWARD, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaContributeAward>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // award_id counts from one while GuildContributeGiftType is indexed from zero.
                    // With three gift entries, award_id 3 writes index 2, but award_id 4 gives 3
                    // >= 3, is logged, and leaves every flag unchanged.
                    if (reqConsortiaContributeAward.award_id - 1 >= GuildContributeGiftType.Count)
                    {
                        GuildDebug.LogError("当前礼包的ID超出配置");
                        return;
                    }
                    // The claimed gift is marked true, then the event tells listeners that box
                    // states changed.
                    GuildContributeGiftType[reqConsortiaContributeAward.award_id - 1] = true;
                   
                    EventBus.Instance.Dispatch("GUILD_CONTRIBUTE_BOX_STATE_CHANGE");
                }, callback);
            });
        }
        //请求公会信息
        public override void ReqGuildInfo(ReqConsortiaInfo reqConsortiaInfo, Action<RetConsortiaInfo> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_INFO, reqConsortiaInfo, Command.RET_CONSORTIA_INFO, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaInfo>(bytes, (retConsortiaInfo) =>
                {
                    GuildDebug.LogServiceNomal("服务器返回的公会信息  retcode = " + retConsortiaInfo.retcode);
                    // HasGuild is set from the retcode before the switch, so any non-zero code,
                    // including one no case handles, marks the player as having no guild.
                    HasGuild = retConsortiaInfo.retcode == 0;
                    switch ((GuildManagerData.EGuildInfoRetcodeType)retConsortiaInfo.retcode)
                    {
                        case GuildManagerData.EGuildInfoRetcodeType.Success:
                            // Only on success is the whole reply handed to SetData to fill in the
                            // guild fields. This overload takes the reply itself instead of a
                            // completion callback.
                            SetData(retConsortiaInfo);
                            break;
                        case GuildManagerData.EGuildInfoRetcodeType.NoGuild:
                            // When the player has no guild, sts picks the alert: 0 shows nothing,
                            // 1 and 2 show different texts, and any other value shows nothing.
                            switch (retConsortiaInfo.sts)
                            {
                                case 0:
                                    break;
                                case 1:
                                    AlertPup.Instance().Alert(GuildTextConst.GuildManagerText3);
                                    break;
                                case 2:
                                    AlertPup.Instance().Alert(GuildTextConst.GuildManagerText4);
                                    break;
                            }
                            break;
                        case GuildManagerData.EGuildInfoRetcodeType.NoGuildMember:
                            // This case shows the same text as sts 1 above.
                            AlertPup.Instance().Alert(GuildTextConst.GuildManagerText3);
                            break;
                    }
                }, callback);
            });
        }

        //更改成员职位
        public override void ReqGuildChangePosition(ReqConsortiaChangePosition reqConsortiaChangePosition, GuildMBRData data, Action<RetConsortiaChangePosition> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_CHANGE_POSITION, reqConsortiaChangePosition, Command.RET_CONSORTIA_CHANGE_POSITION, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaChangePosition>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Only a leadership transfer changes local state. The member described by data
                    // becomes the leader, and the Position field is set to 2. Other position
                    // changes are left to the caller's callback.
                    EGuildMBRPositionType positionType = (EGuildMBRPositionType)reqConsortiaChangePosition.position;
                    if (positionType == EGuildMBRPositionType.Leader)
                    {
                        LeaderId = data.ID;
                        LeaderName = data.Name;
                        Position = 2;
                    }
                }, callback);
            });
        }

        //弹劾会长
        public override void ReqGuildImpeachment(ReqConsortiaImpeachment reqConsortiaImpeachment, Action<RetConsortiaImpeachment> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_IMPEACHMENT, reqConsortiaImpeachment, Command.RET_CONSORTIA_IMPEACHMENT, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaImpeachment>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // The impeachment starter is recorded as the current player's charid. No id
                    // from the reply is used.
                    ImpeachmentId = UserManager.Instance.UserInfo.charid;
                }, callback);
            });
        }
        //弹劾会长投票
        public override void ReqGuildImpeachmentVote(ReqConsortiaImpeachmentVote reqConsortiaImpeachmentVote, Action<RetConsortiaImpeachmentVote> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_IMPEACHMENT_VOTE, reqConsortiaImpeachmentVote, Command.RET_CONSORTIA_IMPEACHMENT_VOTE, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaImpeachmentVote>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Only a local flag is set on a successful vote. Vote totals are not stored
                    // here.
                    HasImpeachment = true;
                   
                }, callback);
            });
        }
        //公会一键加入
        public override void ReqGuildFastJoin(ReqConsortiaFastJoin reqConsortiaFastJoin, Action<RetConsortiaFastJoin> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_FAST_JOIN, reqConsortiaFastJoin, Command.RET_CONSORTIA_FAST_JOIN, (bytes) =>
            {
                // A successful fast join sets no membership state here. HasGuild keeps its
                // previous value until another call changes it.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //请求公会的训练场
        public override void ReqGuildTrainInfo(ReqConsortiaTrainInfo reqConsortiaTrainInfo, Action<RetConsortiaTrainInfo> callback)
        {
            // The training-ground reply rebuilds the cache of empty slots that the join and unlock
            // handlers below keep up to date.
            doaService.CallRemote(Command.REQ_CONSORTIA_TRAIN_INFO, reqConsortiaTrainInfo, Command.RET_CONSORTIA_TRAIN_INFO, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaTrainInfo>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // The cache is rebuilt from scratch, and an item with hero_id 0 or less counts
                    // as empty. For items with ids 1, 2 and 3 and hero ids 7, 0 and -1, the count
                    // becomes 2 and EmptyTrainID holds 2 and 3.
                    int emptyPosition = 0;
                    EmptyTrainID.Clear();
                   
                    for (int i = 0; i < retCallback.items.Count; i++)
                    {
                        if (retCallback.items[i].hero_id <= 0)
                        {
                            emptyPosition++;
                            // The Contains check keeps ids unique in the list, while emptyPosition
                            // counts every empty item, including any with a repeated id.
                            if (!EmptyTrainID.Contains(retCallback.items[i].id))
                            {
                                EmptyTrainID.Add(retCallback.items[i].id);
                            }
                        }
                    }
                    EmptyTrainItemCount = emptyPosition;
                }, callback);
            });
        }
        //加入训练场
        public override void ReqGuildTrainJoin(ReqConsortiaTrainJoin reqConsortiaTrainJoin, Action<RetConsortiaTrainJoin> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_TRAIN_JOIN, reqConsortiaTrainJoin, Command.RET_CONSORTIA_TRAIN_JOIN, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaTrainJoin>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Joining fills a slot. The count drops only when the id was in the empty
                    // list, which keeps EmptyTrainItemCount equal to the length of EmptyTrainID.
                    if (EmptyTrainID.Contains(reqConsortiaTrainJoin.id))
                    {
                        EmptyTrainID.Remove(reqConsortiaTrainJoin.id);
                        EmptyTrainItemCount -= 1;
                    }
                }, callback);
            });
        }
        //公会英雄训练位解锁
        public override void ReqGuildTrainPositionUnlock(ReqConsortiaTrainPositionUnlock reqConsortiaTrainPositionUnlock, Action<RetConsortiaTrainPositionUnlock> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_TRAIN_POSITION_UNLOCK,reqConsortiaTrainPositionUnlock, Command.RET_CONSORTIA_TRAIN_POSITION_UNLOCK, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaTrainPositionUnlock>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // An unlocked slot starts empty, so it joins the cache. The same guard makes
                    // the count and the list change together.
                    if (!EmptyTrainID.Contains(reqConsortiaTrainPositionUnlock.id))
                    {
                        EmptyTrainID.Add(reqConsortiaTrainPositionUnlock.id);
                        EmptyTrainItemCount += 1;
                    }
                }, callback);
            });
        }
        //请求加速过和被加速的信息
        public override void ReqGuildTrainAccelerateList(ReqConsortiaTrainAccelerateList reqConsortiaTrainAccelerateList, Action<RetConsortiaTrainAccelerateList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_TRAIN_ACCELERATE_LIST, reqConsortiaTrainAccelerateList, Command.RET_CONSORTIA_TRAIN_ACCELERATE_LIST, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaTrainAccelerateList>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Both figures are the lengths of the role-id lists in the reply, one entry
                    // per acceleration given or received.
                    AccelerateTimes = retCallback.accelerate_role_id.Count;
                    BeAcceleratedTimes = retCallback.be_accelerate_role_id.Count;
                }, callback);
            });
        }
        //训练场加速
        public override void ReqGuildTrainAccelerate(ReqConsortiaTrainAccelerate reqConsortiaTrainAccelerate, Action<RetConsortiaTrainAccelerate> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_TRAIN_ACCELERATE, reqConsortiaTrainAccelerate, Command.RET_CONSORTIA_TRAIN_ACCELERATE, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaTrainAccelerate>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // One acceleration given adds one locally, so AccelerateTimes stays current
                    // without fetching the list again.
                    AccelerateTimes += 1;
                }, callback);
            });
        }

        //请求公会寻宝信息
        public override void ReqGuildTreasureInfo(ReqConsortiaTreasureInfo reqConsortiaTreasureInfo, Action<RetConsortiaTreasureInfo> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_TREASURE_INFO, reqConsortiaTreasureInfo, Command.RET_CONSORTIA_TREASURE_INFO, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaTreasureInfo>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // IsTreasureHeros is rebuilt on every reply, while UnlockTreasureArea only
                    // grows: areas are added here but never removed.
                    IsTreasureHeros.Clear();
                    int freeArea = 0;
                    int endArea = 0;
                    for (int i = 0; i < retCallback.items.Count; i++)
                    {
                        // Any item with a hero assigned puts that hero into the set, whether or
                        // not its area's boss is defeated.
                        if (retCallback.items[i].hero_id != 0)
                        {
                            IsTreasureHeros.Add(retCallback.items[i].hero_id);
                        }
                        // Only areas whose boss_hp is 0 or less count. Of three such items with
                        // (hero 0), (hero 5, left_time 0) and (hero 6, left_time 30), the first is
                        // free and the second ended, so both counts become 1.
                        if (retCallback.items[i].boss_hp <= 0)
                        {
                            if (!UnlockTreasureArea.Contains(retCallback.items[i].area_id))
                            {
                                UnlockTreasureArea.Add(retCallback.items[i].area_id);
                            }
                            if (retCallback.items[i].hero_id == 0)
                            {
                                freeArea++;
                            }
                            else if (retCallback.items[i].left_time <= 0)
                            {
                                endArea++;
                            }
                        }
                    }
                    FreeTreasureAreaCount = freeArea;
                    EndTreasureAreaCount = endArea;
                }, ((result)=>
                {
                    // This wrapper replaces the caller's callback. It logs the retcode and
                    // forwards only successful replies, so on failure the caller is never called
                    // back.
                    GuildDebug.LogServiceNomal("请求公会寻宝数据retCode = " + result.retcode);
                    if (result.retcode != 0)
                    {
                        GuildDebug.LogError("请求寻宝数据失败！");
                        return;
                    }
                    if (callback != null)
                    {
                        callback(result);
                    }
                }));
            });
        }
        //公会寻宝开始
        public override void ReqGuildTreasureStart(ReqConsortiaTreasureStart reqConsortiaTreasureStart, Action<RetConsortiaTreasureStart> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_TREASURE_START, reqConsortiaTreasureStart, Command.RET_CONSORTIA_TREASURE_START, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaTreasureStart>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Starting a hunt uses up one free area. The hero is added only if absent, so
                    // the set holds no duplicates.
                    FreeTreasureAreaCount -= 1;
                    if (!IsTreasureHeros.Contains(reqConsortiaTreasureStart.hero_id))
                    {
                        IsTreasureHeros.Add(reqConsortiaTreasureStart.hero_id);
                    }
                }, callback);
            });
        }
        //公会寻宝结束
        public override void ReqGuildTreasureEnd(ReqConsortiaTreasureEnd reqConsortiaTreasureEnd, int heroId, Action<RetConsortiaTreasureEnd> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_TREASURE_END, reqConsortiaTreasureEnd, Command.RET_CONSORTIA_TREASURE_END, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaTreasureEnd>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Ending a hunt turns one ended area back into a free one. The hero to release
                    // comes from the heroId parameter, because the request is not read for it.
                    FreeTreasureAreaCount += 1;
                    EndTreasureAreaCount -= 1;
                    if (IsTreasureHeros.Contains(heroId))
                    {
                        IsTreasureHeros.Remove(heroId);
                    }
                }, callback);
            });
        }
        //公会寻宝boss挑战
        public override void ReqGuildTreasureBattle(ReqConsortiaTreasureBattle reqConsortiaTreasureBattle, Action<RetConsortiaTreasureBattle> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_TREASURE_BATTLE, reqConsortiaTreasureBattle, Command.RET_CONSORTIA_TREASURE_BATTLE, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaTreasureBattle>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Adds one boss challenge for each successful treasure battle.
                    TodayTreasureBossChangeTimes += 1;
                }, callback);
            });
        }
        //请求公会公告和简介
        public override void ReqGuildNoticeAndIntroduce(ReqConsortiaNoticeAndIntroduce reqConsortiaNoticeAndIntroduce, Action<RetConsortiaNoticeAndIntroduce> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_NOTICE_AND_INTRODUCE, reqConsortiaNoticeAndIntroduce, Command.RET_CONSORTIA_NOTICE_AND_INTRODUCE, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaNoticeAndIntroduce>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // When isChangeLeaderName is set, the leader fields are not overwritten by
                    // this reply, so leader values written elsewhere are kept. Introduce and
                    // Notice are always replaced on success.
                    if (!isChangeLeaderName)
                    {
                        LeaderName = retCallback.chairman_name;
                        LeaderId = retCallback.chairman_role_id;
                    }
                    Introduce = retCallback.introduce;
                    Notice = retCallback.notice;
                }, callback);
            });
        }
        //训练场学习技能
        public override void ReqGuildTrainSkill(ReqConsortiaTrainSkill reqConsortiaTrainSkill, Action<RetConsortiaTrainSkill> callback)
        {
            // Uses the skill-list command pair. On success the whole GuildSkillList is replaced by
            // the reply's list, which ReqGuildLeave clears when the player exits.
            doaService.CallRemote(Command.REQ_CONSORTIA_SKILL_LIST, reqConsortiaTrainSkill, Command.RET_CONSORTIA_SKILL_LIST, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaTrainSkill>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    GuildSkillList = retCallback.skill;
                }, callback);
            });
        }
        //请求公会摇奖信息
        public override void ReqGuildLotteryInfo(ReqConsortiaLotteryInfo reqConsortiaLotteryInfo, Action<RetConsortiaLotteryInfo> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_LOTTERY_INFO, reqConsortiaLotteryInfo, Command.RET_CONSORTIA_LOTTERY_INFO,(bytes)=>
            {
                CheckResultAndCallback<RetConsortiaLotteryInfo>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // The draw count is copied from the server. The single and auto draws below do
                    // not change it locally.
                    LotteryTimes = retCallback.lottery_times;
                }, callback);
            });
        }
        //公会摇奖一次
        public override void ReqGuildErnie(ReqConsortiaLotteryTry reqConsortiaLotteryTry, Action<RetConsortiaLotteryTry> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_LOTTERY_TRY, reqConsortiaLotteryTry, Command.RET_CONSORTIA_LOTTERY_TRY,(bytes)=>
            {
                // A single draw changes no local counter, so LotteryTimes is refreshed only
                // through the info request.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会一键摇奖
        public override void ReqGuildOneKeyErnie(ReqConsortiaLotteryAutoTry reqConsortiaLotteryAutoTry, Action<RetConsortiaLotteryAutoTry> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_LOTTERY_AUTO_TRY, reqConsortiaLotteryAutoTry, Command.RET_CONSORTIA_LOTTERY_AUTO_TRY,(bytes)=>
            {
                // Same as the single draw: the auto draw is only forwarded to the caller.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会摇奖领取
        public override void ReqGuildLotteryAward(ReqConsortiaLotteryAward reqConsortiaLotteryAward, Action<RetConsortiaLotteryAward> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_LOTTERY_AWARD, reqConsortiaLotteryAward, Command.RET_CONSORTIA_LOTTERY_AWARD,(bytes)=>
            {
                CheckResultAndCallback<RetConsortiaLotteryAward>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Each successful award claim adds one to the local claim count.
                    LotteryAwardTimes += 1;
                }, callback);
            });
        }
        //公会摇奖排行
        public override void ReqGuildLotteryRank(ReqConsortiaLotteryRank reqConsortiaLotteryRank, Action<RetConsortiaLotteryRank> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_LOTTERY_RANK, reqConsortiaLotteryRank, Command.RET_CONSORTIA_LOTTERY_RANK,(bytes)=>
            {
                // The lottery ranking is forwarded without caching.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //加入公会战伍
        public override void ReqGuildBattleJoin(ReqConsortiaBattleJoin reqConsortiaBattleJoin, Action<RetConsortiaBattleJoin> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BATTLE_JOIN, reqConsortiaBattleJoin, Command.RET_CONSORTIA_BATTLE_JOIN,(bytes)=>
            {
                CheckResultAndCallback<RetConsortiaBattleJoin>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Set only on success. No method shown here clears it.
                    HasJoinBattle = true;
                }, callback);
            });
        }
        //请求公会战参加列表
        public override void ReqGuildBattleMemberList(ReqConsortiaBattleMemberList reqConsortiaBattleMemberList, Action<RetConsortiaBattleMemberList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BATTLE_MEMBER_LIST, reqConsortiaBattleMemberList,Command.RET_CONSORTIA_BATTLE_MEMBER_LIST, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaBattleMemberList>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // A successful member-list fetch raises this flag. Nothing in this method
                    // clears it.
                    HasEnsureBattlePositionChange = true;
                }, callback);
            });
        }
        //重置公会战伍
        public override void ReqGuildBattleMemberReset(ReqConsortiaBattleMemberReset reqConsortiaBattleMemberReset, Action<RetConsortiaBattleMemberReset> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BATTLE_MEMBER_RESET,reqConsortiaBattleMemberReset,Command.RET_CONSORTIA_BATTLE_MEMBER_RESET, (bytes) =>
            {
                // Resetting the lineup is forwarded only. HasJoinBattle and the position flag are
                // left as they are.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //请求公会战信息
        public override void ReqGuildBattleInfo(ReqConsortiaBattleInfo reqConsortiaBattleInfo, Action<RetConsortiaBattleInfo> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BATTLE_INFO, reqConsortiaBattleInfo, Command.RET_CONSORTIA_BATTLE_INFO, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaBattleInfo>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // Stores the player's own battle score from the reply.
                    BattleIntegral = retCallback.self_battle_score;
                }, callback);
            });
        }
        //修改公会战位置
        public override void ReqGuildBattleChangePosition(ReqConsortiaBattleChangePosition reqConsortiaBattleChangePosition, Action<RetConsortiaBattleChangePosition> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BATTLE_CHANGE_POSITION, reqConsortiaBattleChangePosition, Command.RET_CONSORTIA_BATTLE_CHANGE_POSITION, (bytes) =>
            {
                // Position changes are only forwarded, and no lineup data is stored here.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //请求公会战报
        public override void ReqGuildBattleReportList(ReqConsortiaBattleReportList reqConsortiaBattleReportList, Action<RetConsortiaBattleReportList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BATTLE_REPORT_LIST, reqConsortiaBattleReportList, Command.RET_CONSORTIA_BATTLE_REPORT_LIST,(bytes)=>
            {
                CheckResultAndCallback<RetConsortiaBattleReportList>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // ReportList collects every report id seen so far. With ReportList {10, 11}
                    // and reply items 11 and 12, id 12 is added and HasBattleReport becomes true,
                    // and the same reply again leaves it false. A reply flagged with no new
                    // reports sets it false without checking items.
                    if (!retCallback.has_new_battle_report)
                    {
                        HasBattleReport = false;
                    }
                    else
                    {
                        bool isChange = false;
                        for (int i = 0; i < retCallback.items.Count; i++)
                        {
                            ConsortiaBattleReportItem reportItem = retCallback.items[i];
                            if (ReportList.Contains(reportItem.battle_report_id))
                            {
                                continue;
                            }
                            isChange = true;
                            ReportList.Add(reportItem.battle_report_id);
                        }
                        HasBattleReport = isChange;
                    }
                }, callback);
            });
        }
        //请求公会替补物资列表
        public override void ReqGuildExchangeList(ReqConsortiaExchangeList reqConsortiaExchangeList, Action<RetConsortiaExchangeList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_EXCHANGE_LIST, reqConsortiaExchangeList, Command.RET_CONSORTIA_EXCHANGE_LIST, (bytes) =>
            {
                // The exchange list is only forwarded to the caller.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //物资替补求援
        public override void ReqGuildExchangeGet(ReqConsortiaExchangeGet reqConsortiaExchangeGet, Action<RetConsortiaExchangeGet> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_EXCHANGE_GET, reqConsortiaExchangeGet, Command.RET_CONSORTIA_EXCHANGE_GET, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaExchangeGet>(bytes, (ret) =>
                {
                    if (ret.retcode == 0)
                    {
                        // The daily ask-for-help count rises by one for each successful request.
                        ExchangeTodayAskForCount += 1;
                    }
                }, callback);
            });
        }
        //物资替补请求
        public override void ReqGuildExchangeSend(ReqConsortiaExchangeSend reqConsortiaExchangeSend, Action<RetConsortiaExchangeSend> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_EXCHANGE_SEND,reqConsortiaExchangeSend,Command.RET_CONSORTIA_EXCHANGE_SEND, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaExchangeSend>(bytes, (ret) =>
                {
                    if (ret.retcode == 0)
                    {
                        // The recipient's role id is taken from the request and added without a
                        // duplicate check in this method.
                        ExchangeTodaySendUser.Add(reqConsortiaExchangeSend.role_id);
                    }
                }, callback);
            });
        }
        //公会Boss关卡信息
        public override void ReqGuildBossMissionInfo(ReqConsortiaBossMissionInfo reqConsortiaBossMissionInfo, Action<RetConsortiaBossMissionInfo> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BOSS_MISSION_INFO, reqConsortiaBossMissionInfo, Command.RET_CONSORTIA_BOSS_MISSION_INFO,(bytes)=>
            {
                CheckResultAndCallback<RetConsortiaBossMissionInfo>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // The remaining boss challenge count is copied from the reply. The battle
                    // result handlers below also write it.
                    BossLevelChallengeTimes = retCallback.challenge_times;
                }, callback);
            });
        }
        //公会Boss关卡详情
        public override void ReqGuildBossMissionDetail(ReqConsortiaBossMissionDetail reqConsortiaBossMissionDetail, Action<RetConsortiaBossMissionDetail> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BOSS_MISSION_DETAIL, reqConsortiaBossMissionDetail, Command.RET_CONSORTIA_BOSS_MISSION_DETAIL, (bytes) =>
            {
                // Mission details are forwarded only.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会Boss关卡奖励
        public override void ReqGuildBossMissionAward(ReqConsortiaBossMissionAward reqConsortiaBossMissionAward, Action<RetConsortiaBossMissionAward> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BOSS_MISSION_AWARD,reqConsortiaBossMissionAward,Command.RET_CONSORTIA_BOSS_MISSION_AWARD,(bytes)=>
            {
                CheckResultAndCallback<RetConsortiaBossMissionAward>(bytes, (retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        return;
                    }
                    // The claimed mission is taken out of the pending-award list. An id not in the
                    // list leaves it unchanged.
                    if (BossLevelAward.Contains(reqConsortiaBossMissionAward.mission_id))
                    {
                        BossLevelAward.Remove(reqConsortiaBossMissionAward.mission_id);
                    }
                }, callback);
            });
        }
        //公会Boss关卡伤害历史
        public override void ReqGuildBossMemberHurtList(ReqConsortiaBossMemberHurtList reqConsortiaBossMemberHurtList, Action<RetConsortiaBossMemberHurtList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BOSS_MEMBER_HURT_LIST, reqConsortiaBossMemberHurtList, Command.RET_CONSORTIA_BOSS_MEMBER_HURT_LIST, (bytes) =>
            {
                // The hurt list, the join history, the pass ranking and the hurt awards below are
                // all plain pass-throughs with no local state.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会Boss参战全历史
        public override void ReqGuildBossMemberJoinProcessList(ReqConsortiaBossMemberJoinProcessList reqConsortiaBossMemberJoinProcessList, Action<RetConsortiaBossMemberJoinProcessList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BOSS_MEMBER_JOIN_PROCESS_LIST, reqConsortiaBossMemberJoinProcessList, Command.RET_CONSORTIA_BOSS_MEMBER_JOIN_PROCESS_LIST, (bytes) =>
            {
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会Boss通关进度
        public override void ReqGuildBossPassRankList(ReqConsortiaBossPassRankList reqConsortiaBossPassRankList, Action<RetConsortiaBossPassRankList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BOSS_PASS_RANK_LIST, reqConsortiaBossPassRankList, Command.RET_CONSORTIA_BOSS_PASS_RANK_LIST, (bytes) =>
            {
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会Boss伤害奖励
        public override void ReqGuildBossHurtAwardList(ReqConsortiaBossHurtAwardList reqConsortiaBossHurtAwardList, Action<RetConsortiaBossHurtAwardList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BOSS_HURT_AWARD_LIST, reqConsortiaBossHurtAwardList, Command.RET_CONSORTIA_BOSS_HURT_AWARD_LIST, (bytes) =>
            {
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会Boss战自动扫荡
        public override void ReqGuildBossAutoBattle(ReqConsortiaBossAutoBattle reqConsortiaBossAutoBattle, Action<RetConsortiaBossBattleResult> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BOSS_AUTO_BATTLE, reqConsortiaBossAutoBattle, Command.RET_CONSORTIA_BOSS_AUTO_BATTLE, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaBossBattleResult>(bytes, (retCallback) =>
                {
                    // Success and error codes share one enum. On success the challenge count comes
                    // from the reply, each listed error raises its own alert, and codes outside
                    // the listed cases do nothing.
                    switch ((GuildBossFightView.ERetMopUpType)retCallback.retcode)
                    {
                        case GuildBossFightView.ERetMopUpType.Success:
                            BossLevelChallengeTimes = retCallback.boss_challenge_times;
                            break;
                        case GuildBossFightView.ERetMopUpType.Nonentity:
                            AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                            break;
                        case GuildBossFightView.ERetMopUpType.Lock:
                            AlertPup.Instance().Alert(GuildTextConst.GuildBossText10);
                            break;
                        case GuildBossFightView.ERetMopUpType.HasPass:
                            AlertPup.Instance().Alert(GuildTextConst.GuildBossText11);
                            break;
                        case GuildBossFightView.ERetMopUpType.NoChallengeTimes:
                            AlertPup.Instance().Alert(GuildTextConst.TreasureHuntBossText6);
                            break;
                        case GuildBossFightView.ERetMopUpType.SystemLock:
                            AlertPup.Instance().Alert(GuildTextConst.GuildBossText12);
                            break;
                        case GuildBossFightView.ERetMopUpType.NoCofig:
                            AlertPup.Instance().Alert(GuildTextConst.GuildBossText13);
                            break;
                        case GuildBossFightView.ERetMopUpType.NoLineUp:
                            AlertPup.Instance().Alert(GuildTextConst.GuildBossText18);
                            break;
                    }
                }, callback);
            });
        }
        //公会Boss战手动战斗开始
        public override void ReqGuildBossManualBattleStart(ReqConsortiaBossManualBattleStart reqConsortiaBossManualBattleStart, Action<RetConsortiaBossManualBattleStart> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BOSS_MANUAL_BATTLE_START, reqConsortiaBossManualBattleStart, Command.RET_CONSORTIA_BOSS_MANUAL_BATTLE_START, (bytes) =>
            {
                // Starting a manual battle changes no counter. The count is updated when the
                // battle-end reply arrives.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会Boss战手动战斗结束结算
        public override void ReqGuildBossManualBattleEnd(ReqConsortiaBossManualBattleEnd reqConsortiaBossManualBattleEnd, Action<RetConsortiaBossBattleResult> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BOSS_MANUAL_BATTLE_END, reqConsortiaBossManualBattleEnd, Command.RET_CONSORTIA_BOSS_MANUAL_BATTLE_END, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaBossBattleResult>(bytes, (retCallback) =>
                {
                    // Same retcode handling as the auto battle, since both replies are
                    // RetConsortiaBossBattleResult.
                    switch ((GuildBossFightView.ERetMopUpType)retCallback.retcode)
                    {
                        case GuildBossFightView.ERetMopUpType.Success:
                            BossLevelChallengeTimes = retCallback.boss_challenge_times;
                            break;
                        case GuildBossFightView.ERetMopUpType.Nonentity:
                            AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                            break;
                        case GuildBossFightView.ERetMopUpType.Lock:
                            AlertPup.Instance().Alert(GuildTextConst.GuildBossText10);
                            break;
                        case GuildBossFightView.ERetMopUpType.HasPass:
                            AlertPup.Instance().Alert(GuildTextConst.GuildBossText11);
                            break;
                        case GuildBossFightView.ERetMopUpType.NoChallengeTimes:
                            AlertPup.Instance().Alert(GuildTextConst.TreasureHuntBossText6);
                            break;
                        case GuildBossFightView.ERetMopUpType.SystemLock:
                            AlertPup.Instance().Alert(GuildTextConst.GuildBossText12);
                            break;
                        case GuildBossFightView.ERetMopUpType.NoCofig:
                            AlertPup.Instance().Alert(GuildTextConst.GuildBossText13);
                            break;
                        case GuildBossFightView.ERetMopUpType.NoLineUp:
                            AlertPup.Instance().Alert(GuildTextConst.GuildBossText18);
                            break;
                    }
                }, callback);
            });
        }
        //公会职位奖励
        public override void ReqGuildPositionAward(ReqConsortiaPositionAward reqConsortiaPositionAward, Action<RetConsortiaPositionAward> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_POSITION_AWARD, reqConsortiaPositionAward, Command.RET_CONSORTIA_POSITION_AWARD, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaPositionAward>(bytes, (retCallback) =>
                {
                    // Unlike the boss switches, unknown codes reach default and are logged as
                    // errors with the retcode formatted into the message.
                    switch ((GuildPositionAwardView.GetPositionAwardRetcodeType)retCallback.retcode)
                    {
                        case GuildPositionAwardView.GetPositionAwardRetcodeType.Succeed:
                            HasGetPositionAward = true;
                            break;
                        case GuildPositionAwardView.GetPositionAwardRetcodeType.Inexistence:
                            AlertPup.Instance().Alert(GuildTextConst.GuildPositionAwardInexistence);
                            break;
                        case GuildPositionAwardView.GetPositionAwardRetcodeType.PositionNotEnough:
                            AlertPup.Instance().Alert(GuildTextConst.GuildPositionAwardPositionNotEnough);
                            break;
                        case GuildPositionAwardView.GetPositionAwardRetcodeType.AlreadyGet:
                            AlertPup.Instance().Alert(GuildTextConst.GuildPositionAwardAlreadyGet);
                            break;
                        default:
                            SuperDebug.LogErrorFormat(GuildTextConst.GuildPositionAwardUnknowRetcode, retCallback.retcode);
                            break;
                    }
                }, callback);
            });
        }
        //公会报名列表
        public override void ReqGuildBattleList(ReqConsortiaBattleList reqConsortiaBattleList, Action<RetConsortiaBattleList> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_BATTLE_LIST, reqConsortiaBattleList, Command.RET_CONSORTIA_BATTLE_LIST, (bytes) =>
            {
                // The battle sign-up list is forwarded only.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //请求红包信息列表
        public override void ReqGuildRedPacketInfo(ReqConsortiaHongbaoInfo reqConsortiaHongbaoInfo, Action<RetConsortiaHongbaoInfo> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_HONGBAO_INFO, reqConsortiaHongbaoInfo, Command.RET_CONSORTIA_HONGBAO_INFO, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaHongbaoInfo>(bytes, (retResult) =>
                {
                    if (retResult.retcode != 0)
                    {
                        return;
                    }
                    // On success all counters, the three packet states and the three lists are
                    // replaced from the reply. The state fields are cast straight to
                    // RedPacketStatus.
                    LeftSendRedPacketTimes = retResult.send_times;
                    SendRedPacketTotalTimes = retResult.send_total_times;
                    LeftGrabRedPacketTimes = retResult.grab_times;
                    GrabRedPacketTotalTimes = retResult.grab_total_times;
                    GuildGoldReadPacketStatus = (RedPacketStatus)retResult.gold_hongbao_state;
                    GuildDiamondReadPacketStatus = (RedPacketStatus)retResult.ticket_hongbao_state;
                    GuildSRPointReadPacketStatus = (RedPacketStatus)retResult.keyan_hongbao_state;
                    ListCanGrabGuildRedPacket = retResult.consortia_hongbao_info;
                    ListCanGrabPersonalRedPacket = retResult.person_hongbao_info;
                    ListHaveGrabbedRedPacket = retResult.grab_list;
                    // HaveRedPacket is true when any guild or personal packet has state 0, and the
                    // first match returns early, skipping the final false. With guild states [1,
                    // 0] it becomes true at the second entry and the personal list is not checked.
                    for (int i = 0; i < retResult.consortia_hongbao_info.Count; i++)
                    {
                        if (retResult.consortia_hongbao_info[i].state == 0)
                        {
                            HaveRedPacket = true;
                            return;
                        }
                    }

                    for (int i = 0; i < retResult.person_hongbao_info.Count; i++)
                    {
                        if (retResult.person_hongbao_info[i].state == 0)
                        {
                            HaveRedPacket = true;
                            return;
                        }
                    }
                    HaveRedPacket = false;
                }, callback);
            });
        }
        //发红包
        public override void ReqSendGuildRedPacket(ReqConsortiaSendHongbao reqConsortiaSendHongbao, Action<RetConsortiaSendHongbao> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_SEND_HONGBAO, reqConsortiaSendHongbao, Command.RET_CONSORTIA_SEND_HONGBAO, (bytes) =>
            {
                CheckResultAndCallback<RetConsortiaSendHongbao>(bytes, (retResult) =>
                {
                    if (retResult.retcode != 0)
                    {
                        return;
                    }
                    // One send used is subtracted locally for each success, until the next info
                    // reply replaces the figure.
                    LeftSendRedPacketTimes -= 1;
                }, callback);
            });
        }
        //抢红包
        public override void ReqGrabGuildRedPacket(ReqConsortiaGrabHongbao reqConsortiaGrabHongbao, Action<RetConsortiaGrabHongbao> callback)
        {
            doaService.CallRemote(Command.REQ_CONSORTIA_GRAB_HONGBAO, reqConsortiaGrabHongbao, Command.RET_CONSORTIA_GRAB_HONGBAO, (bytes) =>
            {
                // Grabbing changes no local counter. LeftGrabRedPacketTimes is refreshed only by
                // the info request.
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会红包发送排行榜
        public override void ReqSendGuildRedPacketRank(Action<RetRankListConsortiaHongbaoSendList> callback)
        {
            // The request names only a rank type. The reply command given to CallRemote determines
            // which typed list comes back.
            ReqRankList reqRankListSendRP = new ReqRankList { rank_type = 13 };
            DOAService.Instance.CallRemote(Command.REQ_RANK_LIST, reqRankListSendRP, Command.RET_RANK_LIST_CONSORTIA_SEND_HONGBAO_LIST, (bytes) =>
            {
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会红包领取排行榜
        public override void ReqGrabGuildRedPacketRank(Action<RetRankListConsortiaHongbaoGrabList> callback)
        {
            // Same shape as the send ranking, differing only in rank type and reply command.
            ReqRankList reqRankListReceiveRP = new ReqRankList { rank_type = 14 };
            DOAService.Instance.CallRemote(Command.REQ_RANK_LIST, reqRankListReceiveRP, Command.RET_RANK_LIST_CONSORTIA_GRAB_HONGBAO_LIST, (bytes) =>
            {
                CheckResultAndCallback(bytes, null, callback);
            });
        }
        //公会红包排行榜
        public override void ReqSingleGuildRedPacketRank(ReqRankListConsortiaHongbaoList reqRankListConsortiaHongbaoList, Action<RetRankListConsortiaHongbaoList> callback)
        {
            // Unlike the two rankings above, this uses its own request type and command pair and
            // goes through the cached service field.
            doaService.CallRemote(Command.REQ_RANK_LIST_CONSORTIA_HONGBAO, reqRankListConsortiaHongbaoList, Command.RET_RANK_LIST_CONSORTIA_HONGBAO, (bytes) =>
            {
                CheckResultAndCallback(bytes, null, callback);
            });
        }
    }
}
