/// <summary>
/// Description:DailyActivity 模块专用的数据文件,用于存储static属性数据等;
/// </summary>

using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using System;
using MsgPb;
using game.modules.task;
using jalvonia.game.common.ui.model;
using game.data;
using game.common.info;
using game.common.info.data;

namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// dailyActivity中所有的需要的activeEvent//activeData都是从这边维护;
    /// </summary>
    public class DailyActivityData
    {
        /// <summary>
        /// Event keys are compared by their string value, so a sender and a listener connect only
        /// when both use the same constant. The value is what matters, not the field name.
        /// </summary>
        public const string UpdateStar = "UpdateStar";
        public const string UpdateEmbattleInfo = "UpdateEmbattleInfo";
        //更新按钮上cd时间
        public const string UpdateCdTime = "UpdateCdTime";
        //清除cd时间
        public const string ClearCdTime = "ClearCdTime";
        /// <summary>
        /// Key for announcing a change of the selected difficulty id.
        /// </summary>
        public const string UpdateDifficultId = "UpdateDifficultId";
        //监听startButtonInBattleFinish
        public const string idle1Finish = "idle1Finish";
        //监听idle2完成事件
        public const string idle2Finish = "idle2Finish";
        //自动获取奖励的Event
        public const string GetAward = "GetAward";
        //初始化角色信息
        public const string InitRoleInfo = "InitRoleInfo";
        //清除棋盘上的岛和（玩家,npc,目标征服点）
        public const string ClearDebirs = "ClearDebirs";
        /// <summary>
        /// Key for a player loss. Kept apart from NpcWin below, so each can be raised on its own.
        /// </summary>
        public const string PlayerLose = "PlayerLose";
        //NPC 获胜
        public const string NpcWin = "NpcWin";
        /// <summary>
        /// Key for winning a single round, as opposed to the final result.
        /// </summary>
        public const string PlayerTurnWin = "PlayerTurnWin";
        //更新回合数文本
        public const string UpdateTurnNum = "UpdateTurnNum";
        /// <summary>
        /// Key for refreshing the displayed gold count.
        /// </summary>
        public const string UpdateGoldNum = "UpdateGoldNum";
        /// <summary>
        /// Key for refreshing the displayed ticket count.
        /// </summary>
        public const string UpdateTicketNum = "UpdateTicketNum";
        //更新泳池大乱斗积分
        public const string UpdateIntegral = "UpdateIntegral";
        //更新泳池大乱斗钻石气泡数
        public const string UpdateDailyDot = "UpdateDailyDot";
        //主界面活动的红点
        public const string UpdateActivityRedDot = "UpdateActivityRedDot";
        //悠闲的抽签换挑战活动红点
        public const string UpdataRelaxRedDot = "UpdataRelaxRedDot";
        //悠闲的抽签换挑战活动免费试用红点
        public const string UpdataTrialRedDot = "UpdataTrialRedDot";
        //左右翻转-更新抽中的次数
        public const string UpdateDiffSelectNumText = "UpdateDiffSelectNumText";
        //Animator 事件用
        #region
        //主角idle
        public const string idle = "Base Layer.idle";
        //主角idle2
        public const string idle2 = "Base Layer.idle2";
        //起跳
        public const string takeoff = "Base Layer.takeoff";
        //准备
        public const string ready = "Base Layer.ready";
        //准备（idle样式）
        public const string idle3 = "Base Layer.idle3";
        //向左大跳看
        public const string leftbigstep = "Base Layer.leftbigstep";
        //向左大跳立
        public const string leftsmallstep = "Base Layer.leftsmallstep";
        //向右大跳看
        public const string rightbigstep = "Base Layer.rightbigstep";
        //向右大跳立
        public const string rightsmallstep = "Base Layer.rightsmallstep";
        //直跳
        public const string jump = "Base Layer.jump";
        //失败
        public const string lose = "Base Layer.lose";
        //胜利
        public const string victory = "Base Layer.victory";
        /// <summary>
        /// Unlike the state paths above, these values carry no "Base Layer." prefix. They must
        /// match the names in the Animator controller exactly, including spellings such as toIdel1.
        /// </summary>
        public const string toIdel1 = "toIdel1";
        public const string toIdel2 = "toIdel2";
        public const string toReady = "toReady";
        public const string toTakeoff = "toTakeoff";
        public const string toIdel3 = "toIdel3";
        public const string toRightSmall = "toRightSmall";
        public const string toRightBig = "toRightBig";
        public const string toLeftSmall = "toLeftSmall";
        public const string toLeftBig = "toLeftBig";
        public const string toJump = "toJump";
        public const string toStepLose = "toStepLose";
        public const string toClimbLose = "toClimbLose";
        public const string toVictoryBig = "toVictoryBig";
        /// <summary>
        /// The value is spelled toVictorySamll, which differs from the field name. Only the value
        /// is matched, so it must stay as written.
        /// </summary>
        public const string toVictorySmall = "toVictorySamll";
        public const string toIdle4 = "toIdle4";
        /// <summary>
        /// The values begin with lowercase "left" and "right", unlike toLeftBig. String matching is
        /// case-sensitive, so the casing must be kept.
        /// </summary>
        public const string toLeftLarge = "toleftLarge";
        public const string toRightLarge = "torightLarge";

        //dialog
        public const string ShowPopUpView = "ShowPopUpView";
        /// <summary>
        /// Pairs with ShowPopUpView to hide the pop-up.
        /// </summary>
        public const string HidePopUpView = "HidePopUpView";

        #endregion
        /// <summary>
        /// Another transition-style name, declared outside the region but used the same way as the
        /// names above.
        /// </summary>
        public const string toDepressed1 = "toDepressed1";
        #region 左右翻转 动画

        //武器展示盘的开启轨迹动画
        public const string backAnim = "A_FloatingPlate_Back";

        /// <summary>
        /// Floating plate clip names. Each is looked up by its exact string.
        /// </summary>
        public const string leftAnim = "A_FloatingPlate_Left";

        public const string rightAnim = "A_FloatingPlate_Right";

        public const string rightlittleAnim = "A_FloatingPlate_Centre_Right";

        public const string leftlittleAnim = "A_FloatingPlate_Centre_Left";

        public const string centerAnim = "A_FloatingPlate_Centre";

        /// <summary>
        /// The value is spelled with "Fronnt". The clip lookup uses this exact text.
        /// </summary>
        public const string failureFrontAnim = "A_FloatingPlate_Failure_Fronnt";

        public const string failureBackAnim = "A_FloatingPlate_Failure_Back";

        #endregion

        /// <summary>
        /// 根据移动的时间拿到移动所需要的速度类型0快速，1中速，2慢速
        /// </summary>
        /// <returns>The speed type.</returns>
        /// <param name="time">Time.</param>
        public static int GetSpeedType(float time)
        {
            // The time is split into three bands. Below 0.3 gives 0, below 0.7 gives 1, anything
            // else gives 2. For example, 0.5 returns 1, 1.0 returns 2, and a negative time returns
            // 0.
            float second = time;
            if (second < 0.3f)
                return 0;
            // 0.7 is a double literal, so second is widened to double before comparing. An input
            // of 0.7f widens to about 0.69999999, so it still returns 1.
            if (second < 0.7)
                return 1;
            return 2;

        }

        //左翻转 难度字的 颜色
        /// <summary>
        /// Gets the diff name color.
        /// </summary>
        /// <returns>The diff name color.</returns>
        /// <param name="diffId">Diff identifier.</param>
        public static Color32 GetDiffNameColor(int diffId)
        {
            // White is the fallback. Any diffId outside 1 to 6, including 0 and negatives, returns
            // it unchanged.
            Color32 nameColor = new Color32(255, 255, 255, 255);
            // Maps difficulty 1 to 6 to fixed tints. For example, diffId 4 yields (227, 191, 255).
            // Alpha is 255 in every case.
            switch (diffId)
            {
                case 1:
                    nameColor = new Color32(177, 231, 231, 255);
                    break;
                case 2:
                    nameColor = new Color32(199, 255, 191, 255);
                    break;
                case 3:
                    nameColor = new Color32(191, 242, 255, 255);
                    break;
                case 4:
                    nameColor = new Color32(227, 191, 255, 255);
                    break;
                case 5:
                    nameColor = new Color32(255, 248, 191, 255);
                    break;
                case 6:
                    nameColor = new Color32(255, 191, 191, 255);
                    break;
                default:
                    break;
            }

            // Returns either the matched tint or the white default. This method never throws.
            return nameColor;
        }
        //右翻转 难度的 背景颜色
        /// <summary>
        /// Gets the diff background color.
        /// </summary>
        /// <returns>The diff background color.</returns>
        /// <param name="diffId">Diff identifier.</param>
        public static Color32 GetDiffBgColor(int diffId)
        {
            // White is the fallback here too, for any id other than 1 to 6.
            Color32 bgColor = new Color32(255, 255, 255, 255);
            // The same ids as GetDiffNameColor, but with stronger background colors. For example,
            // diffId 6 yields (255, 30, 30) and diffId 1 yields (0, 255, 234).
            switch (diffId)
            {
                case 1:
                    bgColor = new Color32(0, 255, 234, 255);
                    break;
                case 2:
                    bgColor = new Color32(39, 255, 59, 255);
                    break;
                case 3:
                    bgColor = new Color32(39, 64, 255, 255);
                    break;
                case 4:
                    bgColor = new Color32(243, 30, 255, 255);
                    break;
                case 5:
                    bgColor = new Color32(255, 137, 30, 255);
                    break;
                case 6:
                    bgColor = new Color32(255, 30, 30, 255);
                    break;
                default:
                    break;
            }
            return bgColor;
        }

        #region 通用动画/播片
        //开场动画
        public const string openCamrea = "swimming_pool_jump_opening";
        //最终胜利的动画
        public const string finialWin = "swimming_pool_b_victory";
        //回合胜利动画
        public const string turnWin = "swimming_pool_s_victory";
        //站着输
        public const string standLose = "swimming_pool_stand_lose";
        //水下输
        public const string fallWaterLose = "swimming_pool_underwater_lose";
        //摄像输
        public const string driftCameraLose = "swimming_pool_fallwater";
        //摄像赢
        public const string driftCameraWin = "swimming_pool_fallwatervictory";
        #endregion

        //通过解析名字 得到IslandColorType
        /// <summary>
        /// Gets the color of the island color type by name.
        /// </summary>
        /// <returns>The island color type by name.</returns>
        /// <param name="name">Name.</param>
        public static IslandColorType GetIslandColorTypeByName(string name)
        {
            // Null is returned when the name contains none of the checked words.
            IslandColorType islandColorType = IslandColorType.Null;
            // The checks run in order and use case-sensitive ordinal Contains. The first text
            // tested is "Bluer", so a name containing only "Blue" falls through to Null. A name
            // containing both "Green" and "Red" returns Green. A null name throws, because
            // Contains is called on it.
            if (name.Contains("Bluer"))
                islandColorType = IslandColorType.Blue;
            else if (name.Contains("Green"))
                islandColorType = IslandColorType.Green;
            else if (name.Contains("Red"))
                islandColorType = IslandColorType.Red;

            // The result comes from the first matching branch only.
            return islandColorType;
        }
        /// <summary>
        /// Key raised when the player presses down.
        /// </summary>
        public const string PlayerPressDown = "PlayerPressDown";
        /// <summary>
        /// The value is lowerCamel ("guideSuccessToNext") while the field is uppercase. Listeners
        /// match the value.
        /// </summary>
        public const string GUIDESUCCESSTONEXT = "guideSuccessToNext";
        /// <summary>
        /// ShowGuide and GuideOver bracket the guide flow as start and end keys.
        /// </summary>
        public const string ShowGuide = "ShowGuide";
        public const string GuideOver = "GuideOver";
    }
}
