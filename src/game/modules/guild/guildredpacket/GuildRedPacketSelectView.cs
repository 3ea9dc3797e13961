/*
 * Lets the player choose between up to two red packet configurations of one RedPacketType, which
 * is passed in through GuildRedPacketSelectModel. Awake clones the regular cell into the
 * super-packet container, and Start gives the two cells the Advanced and Super levels. Open shows
 * the first config in the regular cell and the second in the clone, and hides any cell that has no
 * config.
 */
using game.common.ui.events;
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using System.Collections.Generic;

/// <summary>
/// 选择公会红包类型 
/// </summary>
namespace game.modules.guild.guildredpacket
{
    public class GuildRedPacketSelectView : ViewBase
    {
        [UIChild("Btn_close")]
        GameObject m_btnClose;

        [UIChild("cell")]
        RedPacketSelectCell m_cell;

        [UIChild("comp_super_red_packet")]
        Transform m_superCellComp;
        RedPacketSelectCell m_superCell;

        GuildRedPacketSelectModel m_model;

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);

            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            if (m_superCell == null)
            {
                // The clone runs its own Awake and binds its own children. SetParent with false
                // keeps its local transform, and the position is then reset to the container's
                // origin.
                m_superCell = GameObject.Instantiate(m_cell.gameObject).GetComponent<RedPacketSelectCell>();
                m_superCell.transform.SetParent(m_superCellComp, false);
                m_superCell.transform.localPosition = Vector3.zero;
            }
        }

        private void Start()
        {
            m_cell.SetRedPacketLevel(RedPacketLevelType.Advanced);
            if (m_superCell != null)
            {
                m_superCell.SetRedPacketLevel(RedPacketLevelType.Super);
            }
        }

        void OnBtnCloseClicked(GameObject obj)
        {
            Back();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            m_model = model as GuildRedPacketSelectModel;
            // A RedPacketType with no entry in DictRedPacketAllType logs an error and leaves both
            // cells as they were.
            if (!StaticConfig.DictRedPacketAllType.ContainsKey((int)m_model.RedPacketType))
            {
                SuperDebug.LogError("没有配置！！！" + m_model.RedPacketType);
                return;
            }

            List<SocietyRedenvelopesObj> configList = StaticConfig.DictRedPacketAllType[(int)m_model.RedPacketType];
            // Visibility is set before the early returns, so an empty or one-item list still hides
            // the cells it can't fill.
            m_cell.gameObject.SetActive(configList.Count > 0);
            m_superCell.gameObject.SetActive(configList.Count > 1);
            if (configList.Count < 1)
            {
                return;
            }
            m_cell.SetRedPacketType(configList[0]);

            if (configList.Count < 2)
            {
                return;
            }
            m_superCell.SetRedPacketType(configList[1]);
        }
    }

    /// <summary>
    /// 选择公会红包类型的数据
    /// </summary>
    public class GuildRedPacketSelectModel : PanelModelBase
    {
        public RedPacketType RedPacketType { get; set; }
    }
}
