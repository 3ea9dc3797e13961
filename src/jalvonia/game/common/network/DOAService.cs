/*
 * A lazily created singleton that passes init, connect and disconnect calls on to
 * NetService.Instance(). Before sending, it serializes typed messages to bytes with ProtobufHelper
 * and converts Command values to int ids. CallRemote wraps the caller's reply handler so that a
 * red-dot refresh event is dispatched after it, while CallRemoteNoBlock goes through
 * CallRemoteHeart without that event. RegisterServerPush calls each game manager's push
 * registration in turn.
 */
using System;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common;
using game.common.manager;
using game.modules.arena;
using game.modules.battle.tournament.view;
using game.modules.gameLogin;
using game.modules.guild;
using game.modules.ladder;
using game.modules.materialArtStudy;
using game.modules.operateActivity;
using game.modules.Skill;
using game.modules.starstonetask;
using game.modules.vip;
using game.modules.WorldBoss;
using MsgPb;
using UnityEngine;


namespace jalvonia.game.common.network
{
    public class DOAService
    {
        private static DOAService _instance;

        public DOAService()
        {
        }

        public static DOAService Instance
        {
            get
            {

                // The instance is created on first access and reused after that.
                if (_instance == null)
                {
                    _instance = new DOAService();
                }
                return _instance;
            }
        }

        /**
         * 运行之前执行，完成常规初始化
         */

        public void Init()
        {
            NetService.Instance().Init();
        }
        /**
         * 连接服务器
         */

        public void Connect(string ip, int port, Action delega)
        {
            NetService.Instance().Connect(ip, port, delega);
        }
        /**
         * 断开连接
         */

        public void DisConnect()
        {
            NetService.Instance().DisConnect();
        }
        /**
         * 发送信息到服务器
         */

        public void CallRemote<T>(Command c2sId, T data, Command s2cId, Action<byte[]> delega)
        {
            // The request and reply Command values are cast to int to form the field ids written
            // into the frame.
            byte[] bytes = ProtobufHelper.Serialize(data);
            NetService.Instance().CallRemote((int) c2sId, bytes, (int) s2cId, (byte[] bytes2) =>
            {
                // The refresh event is dispatched only after the caller's handler returns; if the
                // handler throws, the event is not dispatched.
                delega(bytes2);

                // Mark : 更新服务器的红点信息
                EventBus.Instance.Dispatch("REFRESH_RED_DOT");
            });

        }


        public void CallRemoteNoBlock<T>(Command c2sId, T data, Command s2cId, Action<byte[]> delega)
        {
            byte[] bytes = ProtobufHelper.Serialize(data);

            // Wrapped like CallRemote, but without the red-dot event, and routed through
            // CallRemoteHeart instead of CallRemote.
            NetService.Instance().CallRemoteHeart((int) c2sId, bytes, (int) s2cId, (byte[] bytes2) =>
            {
                delega(bytes2);
            });


        }
        /**
         * 初始化Manage
         */

        public void RegisterServerPush()
        {
            // Each manager's RegisterServerPush is called in the order listed here.
            BagManager.Instance.RegisterServerPush();
            HeroDataManager.Instance.RegisterServerPush();
            HeroGeneManager.Instance.RegisterServerPush();
            UserManager.Instance.RegisterServerPush();
            CampaignDataManager.Instance.RegisterServerPush();
            EmbattleDataManager.Instance.RegisterServerPush();
            HeroFateDataManager.Instance.RegisterServerPush();
            ShopDataManager.Instance.RegisterServerPush();
            TrainManager.Instance.RegisterServerPush();
            FriendDataManager.Instance.RegisterServerPush();
            EmailDataManager.Instance.RegisterServerPush();
            AchievementDataManager.Instance.RegisterServerPush();
            ShowAwardDataManager.Instance.RegisterServerPush();
            TitleDataManager.Instance.RegisterServerPush();
            LadderManager.Instance.RegisterServerPush();
            SkillDataManager.Instance.RegisterServerPush();
            MartialArtManager.Instance.RegisterServerPush();
            ChatDataManager.Instance.RegisterServerPush();
            SignInDataManager.Instance.RegisterServerPush();
            UIEvent7DaysTargetManager.Instance.RegisterServerPush();
            UIEvent7DaysSignManager.Instance.RegisterServerPush();
            VipDataManager.Instance.RegisterServerPush();
            OperateActivityManager.Instance.RegisterServerPush();
            OAWelfareDataManager.Instance.RegisterServerPush();
            GuildManager.Instance.RegisterServerPush();
            ArenaDataManager.Instance.RegisterServerPush();
            WYBQManager.Instance.RegisterServerPush();
            StarStoneTaskManager.Instance.RegisterServerPush();
            WorldBossManager.Instance.RegisterServerPush();
            TournamentManager.Instance.RegisterServerPush();
            FatigueManager.Instance.RegisterServerPush();

        }

    }
}
