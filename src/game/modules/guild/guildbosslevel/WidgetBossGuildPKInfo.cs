/*
 * Fills the boss matchup header from a mission info reply. It picks the current level, or the last
 * one once all are passed, and sets the boss image and name. It also fills two HP bars, one for
 * the player's guild and one for the rival, and match_state decides the rival bar's name, HP and
 * finish flag.
 */
using game.common.ui.events;
using game.data;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class WidgetBossGuildPKInfo : MonoBehaviour
    {
        [UIChildAttribute("Panel_self_guild")]
        private WidgetGuildBossHp m_selfGuildBossHp;

        [UIChildAttribute("Panel_enmy_guld")]
        private WidgetGuildBossHp m_enemyGuildBossHp;

        [UIChildAttribute("Image_boss")]
        private Image m_imgBoss;

        [UIChildAttribute("Text_bossname")]
        private Text m_textBossLevelName;

        public WidgetBossGuildPKInfo()
        {
        }

        public void SetData(MsgPb.RetConsortiaBossMissionInfo data)
        {
            //只读最后一关情况以下
            //1未开始PK
            //2正在PK
            //3胜利者
            //4失败者
            //5PK对象不治毙命
            //没有PK过的军团
            int totalCount = StaticData.GetList<SocietyBossLevelObj>().Count;
            // isLast holds once the next level would exceed the last configured ID; with last ID
            // 10 and 10 passed, 11 > 10, so level 10 is shown.
            bool isLast = (data.last_pass_mission_id + 1 > StaticData.GetList<SocietyBossLevelObj>()[totalCount - 1].ID);
            int levelid = isLast ? StaticData.GetList<SocietyBossLevelObj>()[totalCount - 1].ID : data.last_pass_mission_id + 1;
            SocietyBossLevelObj objItem = StaticData.GetData<SocietyBossLevelObj>(levelid);
            // No-match and vanished-rival states show fixed text with 0 HP; working and winner
            // show the rival's name and HP. Loser also marks the rival bar finished, and other
            // values leave the rival bar unchanged.
            switch ((EGuildBossPKStatus)data.match_state)
            {
                case EGuildBossPKStatus.BOSSMatchNone:
                    m_enemyGuildBossHp.SetData(objItem, GuildTextConst.GuildBossText2, 0, false);//暂无攻略对象
                    break;
                case EGuildBossPKStatus.BossMatchWorking:
                    m_enemyGuildBossHp.SetData(objItem, data.rival_consortia_name, data.rival_left_hp, false);
                    break;
                case EGuildBossPKStatus.BOSSMatchWinner:
                    m_enemyGuildBossHp.SetData(objItem, data.rival_consortia_name, data.rival_left_hp, false);
                    break;
                case EGuildBossPKStatus.BOSSMatchLoser:
                    m_enemyGuildBossHp.SetData(objItem, data.rival_consortia_name, data.rival_left_hp, true);
                    break;
                case EGuildBossPKStatus.BOSSMatchDisapper:
                    m_enemyGuildBossHp.SetData(objItem, GuildTextConst.GuildBossText3, 0, false);//攻略对象不治毙命
                    break;
            }
            // The player's bar shows the finish marker only when the raw match_state is 2.
            m_selfGuildBossHp.SetData(objItem, GuildManager.Instance.Name, data.self_left_hp, data.match_state == 2);
            // The image loads asynchronously, so the native size is applied in the completion
            // callback.
            TextureUtil.SetImageWithPng(m_imgBoss.gameObject, objItem.society_boss_image, GameUIPath.GoodsIcon, () =>
            {
                m_imgBoss.SetNativeSize();
            });
            m_textBossLevelName.text = TextCsv.Load(objItem.society_boss_name);
        }

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
        }
    }
}
