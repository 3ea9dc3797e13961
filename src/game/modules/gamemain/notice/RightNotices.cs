/*
 * Right-side notice models built on MainRightNoticeObj config rows. RightNotice exposes localized
 * texts and config fields, and each subclass decides when it is hidden and what a click does.
 * Activity notices are dismissed for the rest of the day by storing today's server date under a
 * per-type LocalAccountData key. Their OnTrigger stores that date and asks RightNoticeManager to
 * refresh. FunctionNotice is shown within a level range and opens RightNoticePopUp, with a per-row
 * flag recording that the popup has been shown.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using jalvonia.utils;
using game.common;
using game.common.manager;
using game.common.timer;
using game.common.ui.events;
using game.modules.gamemain;
using game.modules.ladder;
using game.modules.loading;
using game.modules.shop;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.localData;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using game.modules.user;
using game.modules.guild;
using game.modules.WorldBoss;
using game.modules.materialArtStudy;

namespace game.modules.gamemain.notice
{
    public abstract class RightNotice
    {
        protected MainRightNoticeObj Data;
        public RightNotice(MainRightNoticeObj data)
        {
            Data = data;
        }
        public string Icon { get { return Data.icon; } }
        /// <summary>
        /// Title, Introduce and Description return an empty string when the config key is null or
        /// empty; otherwise they look the key up through TextCsv.
        /// </summary>
        public string Title { get { return string.IsNullOrEmpty(Data.title) ? string.Empty : TextCsv.Load(Data.title); } }
        public string Introduce { get { return string.IsNullOrEmpty(Data.artWord) ? string.Empty : TextCsv.Load(Data.artWord); } }
        public string Description { get { return string.IsNullOrEmpty(Data.text) ? string.Empty : TextCsv.Load(Data.text); } }
        public virtual string ShortMessage { get { return string.Empty; } }

        public abstract void OnTrigger();
        public virtual void CleanLocalRecord()
        {
        }
        /// <summary>
        /// Defaults to the config row's ID; none of the subclasses here override it.
        /// </summary>
        public virtual int Order()
        {
            return Data.ID;
        }
        /// <summary>
        /// By default a notice is hidden; every subclass here overrides this.
        /// </summary>
        public virtual bool Hide()
        {
            return true;
        }
        /// <summary>
        /// Read from is_turn and used by the popup as the NPC image's horizontal scale.
        /// </summary>
        public float SacleX { get { return Data.is_turn; } }
        public string NPCImage { get { return Data.npc_image; } }
        public string EffectName { get { return Data.npc_effect; } }
        public virtual bool NeedFirstTimeNotice
        {
            get
            {
                return false;
            }
        }

        public int SpecialType { get { return Data.special_type; } }
        public int NotifySoundID { get { return Data.sound; } }
    }

    public abstract class ActivityNotice : RightNotice
    {
        public enum Type
        {
            DWABaoMing = 1,
            SheTuanZhanBaoMing = 2,
            ChengMingZhiLuCanYuZhanDou = 3,
            DWACanYuZhanDou = 4,
            SheTuanZhanCanYuZhanDou = 5,
            WorldBoss = 6,
            RedPacket = 7,
            LimitBreak = 8,
        }
        public ActivityNotice(MainRightNoticeObj data) : base(data) { }
        public override string ShortMessage { get { return TextCsv.Load(Data.state); } }
        /// <summary>
        /// Both SaveLocal and GetLocal build the year/month/day string from server time rather than
        /// the device clock. Because they use the same format, a saved value matches only on the
        /// same server day.
        /// </summary>
        protected static void SaveLocal(string key)
        {
            DateTime time = TimeUtils.GetTime(ServerTime.Instance.GetTime());
            string value = string.Format("{0}/{1}/{2}", time.Year, time.Month, time.Day);
            LocalAccountData.SetString(key, value);
        }
        /// <summary>
        /// Returns true only when the stored string equals today's string. Once the day changes,
        /// the old value stops matching and the notice can reappear.
        /// </summary>
        protected static bool GetLocal(string key)
        {
            DateTime time = TimeUtils.GetTime(ServerTime.Instance.GetTime());
            string today = string.Format("{0}/{1}/{2}", time.Year, time.Month, time.Day);

            string result = LocalAccountData.GetString(key);
            return result == today;
        }
        protected abstract string LocalKey { get; }
        /// <summary>
        /// Saves the dismissal before requesting the refresh, so the refresh already sees today's
        /// key.
        /// </summary>
        public override void OnTrigger()
        {
            SaveLocal(LocalKey);
            RightNoticeManager.Instance.TriggerActivityRefreshEvent();
        }
        /// <summary>
        /// Hidden when dismissed today. Otherwise times are compared as HHMM integers. With an open
        /// time of 10:00 and an end of 12:00, the window is 1000 ≤ now &lt; 1200, so 11:59 (1159)
        /// is shown and 12:00 is hidden.
        /// </summary>
        public override bool Hide()
        {
            if (GetLocal(LocalKey))
            {
                return true;
            }

            DateTime time = TimeUtils.GetTime(ServerTime.Instance.GetTime());
            int hour = time.Hour;
            int minute = time.Minute;
            int currentTime = hour * 100 + minute;

            int beginHour, beginMinute;
            RightNoticeManager.ParseTime(Data.open_time, out beginHour, out beginMinute);

            int endHour, endMinute;
            RightNoticeManager.ParseTime(Data.end_time, out endHour, out endMinute);
            int beginTime = beginHour * 100 + beginMinute;
            int endTime = endHour * 100 + endMinute;

            if (beginTime > currentTime || currentTime >= endTime)
            {
                return true;
            }

            // DayOfWeek runs from Sunday = 0 to Saturday = 6, and a cycle_time entry of 7 matches
            // every day. An empty cycle_time keeps the notice hidden.
            int cycleDay = (int)time.DayOfWeek;
            for (int i = 0; i < Data.cycle_time.Length; i++)
            {
                int day = Data.cycle_time[i];
                if (day == 7 || cycleDay == day)
                    return false;
            }
            return true;
        }
    }
    public class DWABaoMingNotice : ActivityNotice
    {
        const string key = "DWABaoMingNotice";
        public DWABaoMingNotice(MainRightNoticeObj data) : base(data) { }
        /// <summary>
        /// Lets other code dismiss this notice for today without opening anything, followed by a
        /// refresh.
        /// </summary>
        public static void SetKey()
        {
            SaveLocal(key);
            RightNoticeManager.Instance.TriggerActivityRefreshEvent();
        }
        protected override string LocalKey
        {
            get { return key; }
        }
        /// <summary>
        /// The top-three request completes later, but base.OnTrigger runs at once. The notice is
        /// therefore dismissed even when the reply has a nonzero ret_code and no view opens.
        /// </summary>
        public override void OnTrigger()
        {
            LadderManager.Instance.ReqTopThree((msg) =>
            {
                if (msg.ret_code == 0)
                {
                    List<string> prefabs = LadderManager.Instance.GetTop3Prefabs(msg);
                    UILoadingView.Loading(ModuleVoAssemble.ladderMain, prefabs, UIRandomLoadingTools.LoadingSituation.Ladder, null, true);
                }
            });
            base.OnTrigger();
        }
        /// <summary>
        /// After the time window check, the notice is also hidden when the championship function is
        /// locked or the player has already signed up.
        /// </summary>
        public override bool Hide()
        {
            bool res = base.Hide();
            if (res) return res;
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDWAChampionship))
            {
                return true;
            }
            if (LadderManager.Instance.SignedUp)
            {
                return true;
            }
            return false;
        }
    }

    public class DWACanYuZhanDouNotice : ActivityNotice
    {
        public DWACanYuZhanDouNotice(MainRightNoticeObj data) : base(data) { }
        protected override string LocalKey
        {
            get { return "DWACanYuZhanDouNotice"; }
        }
        public override void OnTrigger()
        {
            LadderManager.Instance.ReqTopThree((msg) =>
            {
                if (msg.ret_code == 0)
                {
                    List<string> prefabs = LadderManager.Instance.GetTop3Prefabs(msg);
                    UILoadingView.Loading(ModuleVoAssemble.ladderMain, prefabs, UIRandomLoadingTools.LoadingSituation.Ladder, null, true);
                }
            });
            base.OnTrigger();
        }
        /// <summary>
        /// After the time window, the only extra check is that the championship function is
        /// unlocked.
        /// </summary>
        public override bool Hide()
        {
            bool res = base.Hide();
            if (res) return res;
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDWAChampionship))
            {
                return true;
            }
            return false;
        }
    }


    public class SheTuanZhanBaoMingNotice : ActivityNotice
    {
        const string key = "SheTuanZhanBaoMingNotice";
        public SheTuanZhanBaoMingNotice(MainRightNoticeObj data) : base(data) { }
        public static void SetKey()
        {
            SaveLocal(key);
            RightNoticeManager.Instance.TriggerActivityRefreshEvent();
        }
        protected override string LocalKey
        {
            get { return key; }
        }
        /// <summary>
        /// Players with a guild go straight to the guild battle. Players without one get an alert
        /// and are sent to the guild list.
        /// </summary>
        public override void OnTrigger()
        {
            if (GuildManager.Instance.HasGuild)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.FuncGuildBattle);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("main_rightNotice_tem004");
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildList);
            }
            base.OnTrigger();
        }
        /// <summary>
        /// Shown only while the function is unlocked, the battle status is SignUp, and the guild
        /// has not joined the battle yet.
        /// </summary>
        public override bool Hide()
        {
            bool res = base.Hide();
            if (res) return res;
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuildBattle))
            {
                return true;
            }
            if (GuildManager.Instance.BattleStatus.CurrentStatus != EGuildBattleType.SignUp)
            {
                return true;
            }
            if (GuildManager.Instance.HasJoinBattle)
            {
                return true;
            }
            return false;
        }
    }



    public class SheTuanZhanCanYuZhanDouNotice : ActivityNotice
    {
        public SheTuanZhanCanYuZhanDouNotice(MainRightNoticeObj data) : base(data) { }
        protected override string LocalKey
        {
            get { return "SheTuanZhanCanYuZhanDouNotice"; }
        }
        public override void OnTrigger()
        {
            if (GuildManager.Instance.HasGuild)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.FuncGuildBattle);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("main_rightNotice_tem004");
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildList);
            }
            base.OnTrigger();
        }
        public override bool Hide()
        {
            bool res = base.Hide();
            if (res) return res;
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuildBattle))
            {
                return true;
            }
            // Relies on the enum's numeric order, so the notice shows for NormalBattle and every
            // later status.
            if ((int)GuildManager.Instance.BattleStatus.CurrentStatus < (int)EGuildBattleType.NormalBattle)
            {
                return true;
            }
            return false;
        }
    }
    public class ChengMingZhiLuCanYuZhanDouNotice : ActivityNotice
    {
        public ChengMingZhiLuCanYuZhanDouNotice(MainRightNoticeObj data) : base(data) { }
        protected override string LocalKey
        {
            get { return "ChengMingZhiLuCanYuZhanDouNotice"; }
        }
        public override void OnTrigger()
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JRoadToFame);
            base.OnTrigger();
        }
        public override bool Hide()
        {
            bool res = base.Hide();
            if (res) return res;
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAlmostFamous))
            {
                return true;
            }
            return false;
        }
    }
    public class WorldBossNotice : ActivityNotice
    {
        public WorldBossNotice(MainRightNoticeObj data) : base(data) { }
        protected override string LocalKey
        {
            get { return "WorldBoss"; }
        }
        /// <summary>
        /// Unlike the other activities, the dismissal and refresh happen before the view opens.
        /// </summary>
        public override void OnTrigger()
        {
            base.OnTrigger();
            WorldBossTools.OpenWorldBossView(true);
        }

        /// <summary>
        /// The unlock check comes first, so a locked function is hidden without reading the daily
        /// key or the time window.
        /// </summary>
        public override bool Hide()
        {
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncWorldBoss))
            {
                return true;
            }
            bool res = base.Hide();
            if (res) return res;
            return false;
        }
    }
    public class RedPacketNotice : ActivityNotice
    {
        public RedPacketNotice(MainRightNoticeObj data) : base(data) { }
        protected override string LocalKey
        {
            get { return "GuildRedPacket"; }
        }
        public override void OnTrigger()
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildRedPacketMain);
            base.OnTrigger();
        }
        /// <summary>
        /// Depends only on the guild red packet flag, with no time window or daily dismissal.
        /// </summary>
        public override bool Hide()
        {
            return !GuildRedDot.CheckGuildRedPacket;
        }
    }

    public class LimitBreakNotice : ActivityNotice
    {
        /// <summary>
        /// Filled by Hide through TryGetUnlockMartialArt. OnTrigger uses the value from the most
        /// recent Hide call, which is 0 before any call.
        /// </summary>
        int index;
        public LimitBreakNotice(MainRightNoticeObj data) : base(data) { }
        protected override string LocalKey
        {
            get { return "LimitBreak"; }
        }
        public override void OnTrigger()
        {
            // A value of -1 skips opening the martial art view but still records the dismissal.
            if (index != -1)
            {
                MartialArtModel model = new MartialArtModel();
                try
                {
                    model.Type = (MartialArtType)index;
                }
                catch (Exception)
                {
                    model.Type = MartialArtType.fistfight;
                    SuperDebug.LogErrorFormat("MartialArtType 类型转换失败，没有找到index:{0}对应的类型", index);
                }
                finally
                {
                    // Sits in finally, so the view opens with whichever type was set.
                    MartialArtManager.Instance.OpenMaterialArtView(model);
                }
            }
            base.OnTrigger();
        }
        /// <summary>
        /// Ignores the time window and daily key; the notice is shown whenever an unlocked martial
        /// art index is found.
        /// </summary>
        public override bool Hide()
        {
            if (MartialArtManager.Instance.TryGetUnlockMartialArt(out index))
            {
                return false;
            }
            return true;
        }
    }

    public class FunctionNotice : RightNotice
    {
        string key;
        /// <summary>
        /// One key per config row, so ID 12 gives "RightNoticeFunctionView|12".
        /// </summary>
        public FunctionNotice(MainRightNoticeObj data) : base(data) { key = string.Format("RightNoticeFunctionView|{0}", Data.ID); }
        public override string ShortMessage { get { return TextCsv.Load("main_rightNotice_tem001", Data.end_lv); } }

        /// <summary>
        /// Plays the notify sound, marks the row as shown by setting its key to 1, then opens the
        /// popup with this notice as the model object.
        /// </summary>
        public override void OnTrigger()
        {
            SoundPlay.Instance.PlayEffectByID(NotifySoundID);
            LocalAccountData.SetInt(key, 1);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RightNoticePopUp, new PanelModelBaseExtend(this));
        }
        public override void CleanLocalRecord()
        {
            LocalAccountData.DeleteKey(key);
        }

        /// <summary>
        /// Shown for open_lv ≤ level &lt; end_lv. With 10 and 20 it shows at levels 10 to 19 and
        /// hides at 20.
        /// </summary>
        public override bool Hide()
        {
            int level = UserManager.Instance.UserInfo.level;
            return !(Data.open_lv <= level && level < Data.end_lv);
        }

        /// <summary>
        /// False while the guide runs, before the seven-day advertise manager is initialized, or
        /// while it has a banner to display. Otherwise true until the shown flag is set.
        /// RightFunctionView refreshes when the advertise view closes, so the check runs again at
        /// that point.
        /// </summary>
        public override bool NeedFirstTimeNotice
        {
            get
            {
                if (Guide.isStart)
                {
                    return false;
                }

                if (!UIEvent7DaysAdvertiseMananger.Instance.IsInitialized)
                {
                    return false;
                }

                if (UIEvent7DaysAdvertiseMananger.Instance.IsHasBannerNeedDisplay())
                {
                    return false;
                }
                return LocalAccountData.GetInt(key) == 0;
            }
        }
    }
}
