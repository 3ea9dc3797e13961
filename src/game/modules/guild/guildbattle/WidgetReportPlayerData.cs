/*
 * Fills one player's half of a battle report row: icon, name, level, fight power and the battle
 * score for that fight. Most values are written twice, once on the normal layer and once on its
 * gray copy, and the win or lose marker follows the isWin flag. The owning report row decides the
 * win, the position type and whether the opponent slot is empty, and passes them to SetInfo.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbattle
{
    /// <summary>
    /// 军团战（战报）玩家数据Widget
    /// </summary>
    public partial class WidgetReportPlayerData : MonoBehaviour
    {
        /// <summary>
        /// 胜利标志
        /// </summary>
        [UIChildAttribute("Panel_win")]
        private GameObject m_objWin = null;

        /// <summary>
        /// 失败标志
        /// </summary>
        [UIChildAttribute("Panel_lose")]
        private GameObject m_objLose = null;

        /// <summary>
        /// 玩家头像
        /// </summary>
        [UIChildAttribute("Image_icon_hero")]
        private GameObject m_playerIcon = null;

        /// <summary>
        /// 玩家头像是灰色的（用来盖住头像，让玩家头像变灰色的）
        /// </summary>
        [UIChildAttribute("Image_icon_hero2")]
        private GameObject m_playerIconGray = null;

        /// <summary>
        /// 玩家名称
        /// </summary>
        [UIChildAttribute("Text_myself_name")]
        private Text m_playerName = null;

        /// <summary>
        /// 玩家名称是灰色的（用来盖住玩家名称，让玩家头像变灰色的）
        /// </summary>
        [UIChildAttribute("Text_myself_name2")]
        private Text m_playerNameGray = null;

        /// <summary>
        /// 玩家战斗力
        /// </summary>
        [UIChildAttribute("Text_myself_zdl_num")]
        private Text m_playerFightPower = null;

        /// <summary>
        /// 玩家积分
        /// </summary>
        [UIChildAttribute("Text_myself_jf_num")]
        private Text m_playerIntegral = null;

        /// <summary>
        /// 玩家积分（灰色的）
        /// </summary>
        [UIChildAttribute("Text_myself_jf_num2")]
        private Text m_playerIntegralGray = null;

        /// <summary>
        /// 玩家等级
        /// </summary>
        [UIChildAttribute("Text_myself_lv_num")]
        private Text m_playerLevel = null;

        /// <summary>
        /// 玩家等级（灰色的）
        /// </summary>
        [UIChildAttribute("Text_myself_lv_num2")]
        private Text m_playerLevelGray = null;

        /// <summary>
        /// 胜负状态
        /// </summary>
        [UIChildAttribute("Panel_lose")]
        private GameObject m_panelLose = null;

        /// <summary>
        /// 获取玩家ID
        /// </summary>
        public ulong PlayerID { get; private set; }

        #region Monobehaviour Functions

        /// <summary>
        /// MonoBehaviour Awake Function
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            // The gray mask material and value are set on the Panel_lose child, the same child
            // SetInfo turns on for a loss.
            utils.UiUtils.SetGaryMaskMaterial(m_panelLose,false);
            utils.UiUtils.SetGaryMask(m_panelLose,1);
        }

        #endregion

        #region Public  function

        /// <summary>
        /// 设置玩家信息
        /// </summary>
        /// <param name="data">玩家信息数据</param>
        /// <param name="isWin">是否胜利</param>
        public void SetInfo(MsgPb.ConsortiaBattleReportRoleItem data, bool isWin, EGuildBattlePosType battleType, bool isEmpty)
        {
            // A missing player or role_id 0 marks an empty slot; returning here leaves every field
            // and PlayerID as the previous call set them.
            if (data == null || data.role_id == 0)
            {
                return;
            }
            PlayerID = data.role_id;
            // The icon ID is resolved through UserHeadObj static data, and the same picture goes
            // to both the normal and the gray image.
            string icon = StaticData.GetData<UserHeadObj>(data.icon).user_head_icon;
            TextureUtil.SetImageWithPng(m_playerIcon, icon, GameUIPath.GoodsIcon);
            TextureUtil.SetImageWithPng(m_playerIconGray, icon, GameUIPath.GoodsIcon);
            m_playerName.text = data.name;
            m_playerNameGray.text = data.name;
            m_playerLevel.text = data.level.ToString();
            m_playerLevelGray.text = data.level.ToString();
            m_playerFightPower.text = data.force.ToString();
            // The score is not read from the message but recomputed from position type, win flag
            // and whether the opponent slot was empty.
            int guildBattleIntegral = GuildCommonUse.GetGuildBattleIntegral(battleType , isWin, isEmpty);
            m_playerIntegral.text = guildBattleIntegral.ToString();
            m_playerIntegralGray.text = guildBattleIntegral.ToString();
            // Exactly one of the win and lose markers is active after this pair of calls.
            m_objWin.SetActive(isWin);
            m_objLose.SetActive(!isWin);
        }
        #endregion
    }
}
