/*
 * Lazily created singleton holding the player's game settings. Push flags are persisted in local
 * account data and default to enabled; VIP notification flags live in memory only, with VipAll
 * kept as the AND of the three individual flags; broadcast flags are read from user info in
 * InitMsgData and change only after a server reply. Most setters return early when the value is
 * unchanged, and Dispose drops the instance so the next Instance access builds a fresh one.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.audio;
using Assets.Scripts.lib.localData;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.config;
using game.common.ui.events;
using game.modules.guild;
using MsgPb;
using UnityEngine;


namespace game.modules.settingsInfo
{
    /// <summary>
    /// 游戏设置管理器
    /// </summary>
    public class GameSettingManager
    {

        private static GameSettingManager _instance;
        private readonly string LOCAL_PATTERN_TYPE = "LOCAL_PATTERN_TYPE";

        public static GameSettingManager Instance
        {
            get
            {
                // Created on first access, so the constructor's reads of local account data happen
                // at that moment.
                return _instance ?? (_instance = new GameSettingManager());
            }
        }

        /// <summary>
        /// Instance field initializers, including the key strings declared further down, run before
        /// this body, so the keys are already set here.
        /// </summary>
        private  GameSettingManager()
        {

            // A missing key is written as 1, so each push type starts enabled when nothing has
            // been stored yet.
            if (!LocalAccountData.HasKey(LOCAL_PHY_IS_FULL_PUSH_SETTINGS))
            {
                LocalAccountData.SetInt(LOCAL_PHY_IS_FULL_PUSH_SETTINGS, 1);
            }
            PushEnargy = LocalAccountData.GetInt(LOCAL_PHY_IS_FULL_PUSH_SETTINGS) == 1;
            if (!LocalAccountData.HasKey(LOCAL_AREA_PUSH_SETTINGS))
            {
                LocalAccountData.SetInt(LOCAL_AREA_PUSH_SETTINGS, 1);
            }
            PushArena = LocalAccountData.GetInt(LOCAL_AREA_PUSH_SETTINGS) == 1;
            if (!LocalAccountData.HasKey(LOCAL_DWA_PUSH_SETTINGS))
            {
                LocalAccountData.SetInt(LOCAL_DWA_PUSH_SETTINGS, 1);
            }
            PushFight = LocalAccountData.GetInt(LOCAL_DWA_PUSH_SETTINGS) == 1;

            HaveScene = new List<string>();
            NoneScene = new List<string>();
        }

        #region 公共方法
        public void Dispose()
        {
            // Only clears the static reference; the next Instance access rereads the stored push
            // flags, while VIP and broadcast flags start false again.
            _instance = null;
        }

        /// <summary>
        /// Needs UserInfo to be loaded, since both broadcast flags come from its broadcast_enabled
        /// array, slot 0 for equipment and slot 1 for heroes.
        /// </summary>
        public void InitMsgData()
        {
            Version = TextCsv.Load("UI_use_settings_version",new object[] { ConfigurationData.Instance.gameVersion, ConfigurationData.Instance.resourceVersion });

            InformEquip = UserManager.Instance.UserInfo.broadcast_enabled[0];
            InformHero = UserManager.Instance.UserInfo.broadcast_enabled[1];
        }
        #endregion

        #region 基本设置
        /// <summary>
        /// 模式
        /// </summary>
        public PowerModelType Pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }
        #endregion

        #region 信息查看 
        /// <summary>
        /// 版本
        /// </summary>
        public string Version { get; private set; }
        /// <summary>
        /// Replaces the version string built by InitMsgData; an equal value is ignored.
        /// </summary>
        public void ChangeVersion(string ver)
        {
            if (Version == ver)
            {
                return;
            }

            Version = ver;
            SuperDebug.Log("版本号:"+ver, SettingsDebugColor.Log);
        }
        #endregion

        #region 声音调节
        public void SetAudioMusic(bool value)
        {
            // The current state is read from AudioPlay itself, so no copy is kept in this class.
            if (value == AudioPlay.Instance.isMusicPlay)
            {
                return;
            }

            AudioPlay.Instance.SetIsMusicPlay(value);
            SuperDebug.Log("设置是否播放音乐:" + value, SettingsDebugColor.Log);
        }

        public void SetAudioEffect(bool value)
        {
            if (value == AudioPlay.Instance.isEffectPlay)
            {
                return;
            }

            AudioPlay.Instance.SetIsEffectPlay(value);
            SuperDebug.Log("设置是否播放音效:" + value, SettingsDebugColor.Log);
        }
        #endregion

        #region vip设置

        /// <summary>
        /// Starts as NotSetting and changes only through Pattern; nothing here persists it.
        /// </summary>
        private PowerModelType _pattern = PowerModelType.NotSetting;

        /// <summary>
        /// 所有通知
        /// </summary>
        public bool VipAll { get; private set; }
        /// <summary>
        /// Forces the three individual flags to the same value; e.g. SetVipAll(false) turns off
        /// friend, arena and chat at once.
        /// </summary>
        public void SetVipAll(bool value)
        {
            if (VipAll == value)
            {
                return;
            }

            VipAll = value;
            VipFriend = value;
            VipArena = value;
            VipChat = value;
            SuperDebug.Log("设置所有VIP:" + value, SettingsDebugColor.Log);
        }

        /// <summary>
        /// 好友请求
        /// </summary>
        public bool VipFriend { get; private set; }
        public void SetVipFriend(bool value)
        {
            if (VipFriend == value)
            {
                return;
            }

            VipFriend = value;
            // ChangeVipAll keeps VipAll equal to the AND of the three flags; e.g. with all true,
            // turning friend off makes VipAll false, and turning it back on restores it.
            ChangeVipAll();

            SuperDebug.Log("设置好友VIP:" + value, SettingsDebugColor.Log);
        }

        /// <summary>
        /// 竞技场挑战
        /// </summary>
        public bool VipArena { get; private set; }
        public void SetVipArena(bool value)
        {
            if (VipArena == value)
            {
                return;
            }

            VipArena = value;
            ChangeVipAll();

            SuperDebug.Log("设置竞技场VIP:" + value, SettingsDebugColor.Log);
        }

        /// <summary>
        /// 聊天消息
        /// </summary>
        public bool VipChat { get; private set; }
        public void SetVipChat(bool value)
        {
            if (VipChat == value)
            {
                return;
            }

            VipChat = value;
            ChangeVipAll();

            SuperDebug.Log("设置聊天VIP:" + value, SettingsDebugColor.Log);
        }
        #endregion

        #region 广播通知设置
        /// <summary>
        /// 获得稀有格斗家，是否开启广播通知
        /// </summary>
        public bool InformHero { get; private set; }
        public void SetInformHero(bool value)
        {
            if (InformHero == value)
            {
                return;
            }

            // InformHero changes only inside the reply callback, so it keeps its old value until
            // the server answers, while the log line below runs immediately; a second call before
            // the reply sends another request.
            ReqSetInform(UserBroadcastTypeIndex.HERO, value, retCallback =>
            {
                InformHero = value;
            });

            SuperDebug.Log("获得稀有格斗家:" + value, SettingsDebugColor.Log);
        }
        /// <summary>
        /// 获得稀有装备，是否开启广播通知
        /// </summary>
        public bool InformEquip { get; private set; }
        public void SetInformEquip(bool value)
        {
            if (InformEquip == value)
            {
                return;
            }

            ReqSetInform(UserBroadcastTypeIndex.EQUIP, value, retCallback =>
            {
                InformEquip = value;
            });

            SuperDebug.Log("获得稀有装备:" + value, SettingsDebugColor.Log);
        }

        /// <summary>
        /// Sends the enum's integer value as the broadcast index with the requested state, waits
        /// for the matching return command, and hands the reply bytes together with the callback to
        /// GuildManager.CheckResultAndCallback.
        /// </summary>
        private void ReqSetInform(UserBroadcastTypeIndex type, bool value, Action<RetEnableBroadcast> callback)
        {
            ReqEnableBroadcast req = new ReqEnableBroadcast();
            req.index = (int)type;
            req.enabled = value;

            DOAService.Instance.CallRemote<ReqEnableBroadcast>(Command.REQ_ENABLE_BROADCAST, req, Command.RET_ENABLE_BROADCAST, delegate(byte[] bytes)
            {
                GuildManager.CheckResultAndCallback<RetEnableBroadcast>(bytes, callback, null);
            });
        }
        #endregion

        #region 推送设置
        private readonly string LOCAL_PHY_IS_FULL_PUSH_SETTINGS = "LOCAL_PHY_IS_FULL_PUSH_SETTINGS";
        /// <summary>
        /// 体力推送
        /// </summary>
        public bool PushEnargy { get; private set; }
        public void SetPushEnargy(bool value)
        {
            if (PushEnargy == value)
            {
                return;
            }

            // The flag is read back from storage after writing, so the property mirrors the stored
            // 1 or 0.
            LocalAccountData.SetInt(LOCAL_PHY_IS_FULL_PUSH_SETTINGS, value ? 1 : 0);
            PushEnargy = LocalAccountData.GetInt(LOCAL_PHY_IS_FULL_PUSH_SETTINGS) == 1;

            SuperDebug.Log("设置体力回满:" + value, SettingsDebugColor.Log);
        }


        private readonly string LOCAL_AREA_PUSH_SETTINGS = "LOCAL_AREA_PUSH_SETTINGS";
        /// <summary>
        /// 竞技场推送
        /// </summary>
        public bool PushArena { get; private set; }
        public void SetPushArena(bool value)
        {
            if (PushArena == value)
            {
                return;
            }

            LocalAccountData.SetInt(LOCAL_AREA_PUSH_SETTINGS, value ? 1 : 0);
            PushArena = LocalAccountData.GetInt(LOCAL_AREA_PUSH_SETTINGS) == 1;

            SuperDebug.Log("设置竞技场:" + value, SettingsDebugColor.Log);
        }

        private readonly string LOCAL_DWA_PUSH_SETTINGS = "LOCAL_DWA_PUSH_SETTINGS";
        /// <summary>
        /// DOA争霸推送
        /// </summary>
        public bool PushFight { get; private set; }
        public void SetPushFight(bool value)
        {
            if (PushFight == value)
            {
                return;
            }

            LocalAccountData.SetInt(LOCAL_DWA_PUSH_SETTINGS, value ? 1 : 0);
            PushFight = LocalAccountData.GetInt(LOCAL_DWA_PUSH_SETTINGS) == 1;

            SuperDebug.Log("设置DOA争霸:" + value, SettingsDebugColor.Log);
        }
        #endregion

        #region 场景切换
        /// <summary>
        /// Both lists start empty in the constructor, and nothing in this class adds to them.
        /// </summary>
        public List<string> HaveScene { get; private set; }
        public List<string> NoneScene { get; private set; }
        public string CurScene { get; private set; }
        public void SetScene(int index)
        {
            // index must lie within HaveScene; while the list is empty, any index throws
            // ArgumentOutOfRangeException.
            CurScene = HaveScene[index];
            SuperDebug.Log("设置当前场景:"+index, SettingsDebugColor.Log);
        }
        #endregion
        public void ConversionKey(string key)
        {
           
        }
        /// <summary>
        /// Called after each individual VIP setter changes its flag.
        /// </summary>
        private void ChangeVipAll()
        {
            VipAll = VipFriend && VipArena && VipChat;
        }
    }

    /// <summary>
    /// 设置自己的调试颜色
    /// </summary>
    public class SettingsDebugColor : IDebugColor
    {
        public string _color
        {
            get;
            set; 
        }

        private SettingsDebugColor(string color)
        {
            _color = color;
        }

        /// <summary>
        /// Builds a new instance with a fixed color string on every access; the SuperDebug.Log
        /// calls in this class pass it as their color.
        /// </summary>
        public static SettingsDebugColor Log
        {
            get
            {
                return new SettingsDebugColor("#FDCC00FF");
            }
        }
    }
}
