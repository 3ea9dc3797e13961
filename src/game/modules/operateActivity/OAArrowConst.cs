/*
 * Holds constants for an arrow-shooting activity mini-game: time scale, camera values, model and
 * sound ids, animation and event names, collider tags, layer names, effect ids, event-bus message
 * keys and text ids. Layer masks and layer indices are computed from the layer names on first read
 * and cached in static fields, using 0 to mean not yet computed. Every other member is a
 * compile-time constant.
 */
using UnityEngine;

namespace game.modules.operateActivity
{
    public class OAArrowConst
    {
        /// <summary>
        /// 窗口打开时的时间缩放
        /// </summary>
        public const float openAlertViewTimeScale = 0.2f;

        /// <summary>
        /// Camera field of view in degrees and near clip distance.
        /// </summary>
        public const float cameraFieldOfView = 38;
        public const float cameraNearClipPlane = 0.01f;

        // 角色Id
        public const int playerModelId = 110011;
        // 第二次进游戏玩家模型id
        public const int playerfirstModelId = 1028;
        // 炮弹
        public const int bulletModelId = 110012;
        // 怪兽死亡声音
        public const int monsterDiedSound = 134;
        // 摄像机动效
        public const string cameraAnim = "ayane_dartsin";

        /// <summary>
        /// Bullet speed and lifetime values.
        /// </summary>
        public const float bulletSeppd = 50f;
        public const float bulletLifeTime = 2.0f;

        public const float fireTime = 0.25f;
        public const float fireDistance = 1.0f;
        public const float resultTime = 1f;

        // 攻击对应动画
        public const string standby = "standby";
        /// <summary>
        /// Attack animation names pair by direction with the playerEffAttack and playerEffBigAttack
        /// effect ids below.
        /// </summary>
        public const string attack_up = "attack_up";
        public const string attack_middle = "attack_middle";
        public const string attack_down = "attack_down";
        // 大招对应动画
        public const string bigSkill = "pose";
        // 大招对应动画时间
        public const float bigSkillTime = 4.0f;
        /// <summary>
        /// Names for the boom and end stages of the big skill, alongside the pose animation and
        /// bigSkillTime above.
        /// </summary>
        public const string bigSkillAnimBoom = "big_skill_boom";
        public const string bigSkillAnimEnd = "big_skill_end";

        public const string jump = "jump";
        public const string jumpwater = "jumpwater";


        public const string rundie = "rundie";
        public const string jumpdie = "jumpdie";

        /// <summary>
        /// Values are matched as exact strings, so the identifiers may be renamed but the string
        /// contents must stay as they are.
        /// </summary>
        public const string eventMonsterJumpBegin = "jump_begin";
        public const string eventMonsterJumpEnd = "jump_end";
        public const string eventMonsterJumpWaterBegin = "jumpwater_begin";


        /// <summary>
        /// Dart监听名
        /// </summary>
        // 怪兽头部
        public const string tagArrowMonsterHead = "ArrowMonsterHead";
        // 怪兽身体
        public const string tagArrowMonsterBody = "ArrowMonsterBody";
        // 游泳层
        public const string tagArrowSwimmingArea = "ArrowSwimmingArea";
        // 跳台层
        public const string tagArrowJumpArea = "ArrowJumpArea";

        /// <summary>
        /// Dart层级掩码
        /// </summary>
        // 怪兽
        private static int m_layerMaskArrowMonster;
        /// <summary>
        /// A mask of 0 is never cached, so if the layer name does not exist and GetMask returns 0,
        /// the lookup repeats on every read.
        /// </summary>
        public static int layerMaskArrowMonster
        {
            get
            {
                if (m_layerMaskArrowMonster == 0)
                {
                    // GetMask returns a bit mask, 1 shifted by the layer index; a layer at index 9
                    // gives 512.
                    m_layerMaskArrowMonster = UnityEngine.LayerMask.GetMask(layerNameArrowMonster);
                }
                return m_layerMaskArrowMonster;
            }
        }
        // 墙壁
        private static int m_layerMaskArrowWall;
        public static int layerMaskArrowWall
        {
            get
            {
                if (m_layerMaskArrowWall == 0)
                {
                    m_layerMaskArrowWall = UnityEngine.LayerMask.GetMask(layerNameArrowWall);
                }
                return m_layerMaskArrowWall;
            }
        }
        // 子弹
        private static int m_layerMaskArrowArrowBullet;
        public static int layerMaskArrowBullet
        {
            get
            {
                if (m_layerMaskArrowArrowBullet == 0)
                {
                    m_layerMaskArrowArrowBullet = UnityEngine.LayerMask.GetMask(layerNameArrowBullet);
                }
                return m_layerMaskArrowArrowBullet;
            }
        }

        /// <summary>
        /// Names read by the cached mask and index properties; layerNameArrowTrigger has no cached
        /// property here.
        /// </summary>
        public const string layerNameArrowMonster = "ArrowMonster";
        public const string layerNameArrowWall = "ArrowWall";
        public const string layerNameArrowTrigger = "ArrowTrigger";
        public const string layerNameArrowBullet = "ArrowBullet";

        /// <summary>
        /// Dart 层级索引
        /// </summary>
        // 怪兽
        private static int m_layerArrowMonster;
        /// <summary>
        /// Layer index rather than bit mask: for the same layer at index 9 this returns 9 where the
        /// mask returns 512; an index suits GameObject.layer, a mask suits physics queries.
        /// </summary>
        public static int layerArrowMonster
        {
            get
            {
                if (m_layerArrowMonster == 0)
                {
                    // NameToLayer returns -1 for an unknown name, which is non-zero and therefore
                    // cached; a layer truly at index 0 would be looked up again on each read.
                    m_layerArrowMonster = UnityEngine.LayerMask.NameToLayer(layerNameArrowMonster);
                }
                return m_layerArrowMonster;
            }
        }
        // 墙壁
        private static int m_layerArrowWall;
        public static int layerArrowWall
        {
            get
            {
                if (m_layerArrowWall == 0)
                {
                    m_layerArrowWall = UnityEngine.LayerMask.NameToLayer(layerNameArrowWall);
                }
                return m_layerArrowWall;
            }
        }
        // 子弹
        private static int m_layerArrowBullet;
        public static int layerArrowBullet
        {
            get
            {
                if (m_layerArrowBullet == 0)
                {
                    m_layerArrowBullet = UnityEngine.LayerMask.NameToLayer(layerNameArrowBullet);
                }
                return m_layerArrowBullet;
            }
        }
        /// <summary>
        /// Dart唯一Id
        /// </summary>
        // Id 怪兽进入游泳区特效
        public const int effMonsterInWater01 = 4048001;
        // Id 怪兽退出游泳区特效
        public const int effMonsterOutWater02 = 4048002;
        // Id 怪兽溺死
        public const int effMonsterDie = 4048003;
        // Id 炮弹击中墙壁的特效
        public const int effBullet01 = 4048004;
        // Id 炮弹击中怪兽的第二个特效
        public const int effBullet02 = 4048005;
        // Id 炮弹击中怪兽的身体的特效
        public const int effMonsterHitBody = 4048006;
        // Id 炮弹击中怪兽的头部的特效
        public const int effMonsterHitHead = 4048007;
        // Id 单发的特效
        // Id 玩家中
        public const int playerEffAttackMiddle = 4048008;
        // Id 玩家上
        public const int playerEffAttackUp = 4048009;
        // Id 玩家下
        public const int playerEffAttackDown = 4048010;
        // 大招的特效
        // Id 玩家中
        public const int playerEffBigAttackMiddle = 4048011;
        // Id 玩家上
        public const int playerEffBigAttackUp = 4048012;
        // Id 玩家下
        public const int playerEffBigAttackDown = 4048013;
        // Id 玩家蓄力效果
        public const int playerEffPose = 4048014;
        // Id 玩家大招特效
        public const int effBigSkill = 4048015;
        // 双杀大招
        public const int effKillTwo = 4048018;
        // 三杀大招
        public const int effKillThree = 4048019;

        /// <summary>
        /// Event-bus message keys; each string equals its identifier, so keys stay unique as long
        /// as identifiers are.
        /// </summary>
        public const string ARROW_DATA_ARROW_COUNT_CHANGE = "ARROW_DATA_ARROW_COUNT_CHANGE";//飞箭总量变化
        public const string ARROW_DATA_ENERGY_CHANGE = "ARROW_DATA_ENERGY_CHANGE";//当前能量变化
        public const string ARROW_DATA_SCORE_CHANGE = "ARROW_DATA_SCORE_CHANGE";//分数变化
        public const string ARROW_DATA_KILL_COUNT_CHANGE = "ARROW_DATA_KILL_COUNT_CHANGE";//连击击杀次数
        public const string ARROW_DATA_SOME_ONE_SEND_ME_CHANGE = "ARROW_DATA_SOME_ONE_SEND_ME_CHANGE";//发送剩余次数变化
        public const string ARROW_DATA_SINGLE_SEND_SUCCEED = "ARROW_DATA_SINGLE_SEND_SUCCEED";//单个赠送飞箭成功
        public const string ARROW_DATA_GET_AWARD_SUCCEED = "ARROW_DATA_GET_AWARD_SUCCEED";//成功得到逐个奖励
        public const string ARROW_DATA_GET_RECV_ARROW_SUCCEED = "ARROW_DATA_GET_RECV_ARROW_SUCCEED";//成功得到赠送的飞箭列表
        public const string ARROW_V2S_BIG_KILL_BEGIN = "ARROW_V2S_BIG_KILL_BEGIN";//开始大招
        public const string ARROW_S2V_BIG_KILL_ANIM_END = "ARROW_S2V_BIG_KILL_ANIM_END";//大招动画播放完毕
        public const string ARROW_V2S_BIG_KILL_END = "ARROW_V2S_BIG_KILL_END";//大招结束
        public const string ARROW_S2V_COME_ON_STAGE_FINISH = "ARROW_S2V_COME_ON_STAGE_FINISH";//show之一界面完成
        public const string ARROW_S2V_SHOW_MULTI_KILL = "ARROW_S2V_SHOW_MULTI_KILL";//显示多杀标识
        public const string ARROW_KILL_MONSTER = "ARROW_KILL_MONSTER";//杀怪物
        public const string ARROW_SPECIAL_SOUND_PLAY = "ARROW_SPECIAL_SOUND_PLAY";//播放特效声音

        //飞镖文字
        public const string textArrowBuySucceed = "UI_shop_16";//购买成功
        /// <summary>
        /// Keys of display texts, looked up by id rather than shown directly.
        /// </summary>
        public const string textArrowNotEnough = "UI_Common_Text_202";
        public const string textArrowSupplySucceed = "UI_Common_Text_203";//补充飞箭成功
        public const string textArrowSendSucceed = "UI_Common_Text_204";//赠送成功
        public const string textArrowSend = "UI_Common_Text_205";
        public const string textArrowSendLimit = "UI_Common_Text_206";//赠送次数已满
        public const string textArrowOtherSendMe = "UI_Common_Text_207";//好友赠送次数已满
        public const string textArrowWaitOtherSendMe = "UI_Common_Text_208";//等待好友赠送飞箭
        public const string textArrowKillMonster = "UI_Common_Text_211";//怪物出现 击杀
        public const string textArrowNoData = "UI_Common_Text_212";//暂时无可领取的飞箭
        public const string textArrowYouGetArrowCount = "UI_Common_Text_213";//你得到了多少飞箭
        public const string textArrowDataException = "UI_Common_Text_216";//数据异常
        public const string textArrowTodySendCountNotEnough = "UI_Common_Text_217";//今日剩余赠送次数不够
    }
}
