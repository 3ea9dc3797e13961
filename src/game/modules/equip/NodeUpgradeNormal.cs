/*
 * Switches between the not-max and max sub-nodes for one equipment piece and relays their success
 * events outward. SetData picks the max node when CheckIsMax holds, passes the equipment to it and
 * shows the background only for equipment with a second attribute. Active then shows the chosen
 * node, sets the equipment name and hides the other node. The two public events are re-raised
 * unchanged from the sub-node events subscribed in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using MsgPb;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using game.common;
using game.common.info.data;
using Assets.Scripts.lib.eventBus;
using game.modules.Shop;
using game.modules.guild;
using jalvonia.game.common;

namespace game.modules.equip
{
    /// <summary>
    /// H72 装备-进阶界面-装备升级节点
    /// </summary>
    public class NodeUpgradeNormal : MonoBehaviour, INodeUpgradeBase
    {
        #region fields

        [UIChild("Text_equip_quality_name")]
        UnityEngine.UI.Text m_equipName;

        [UIChild("node_upgrade_not_max")]
        NodeNormalNotMax m_nodeNotMax;

        [UIChild("node_upgrade_max")]
        NodeNormalMax m_nodeMax;

        [UIChild("Image_equip_up_gj_bg_2")]
        GameObject m_imgBg;

        #endregion


        #region local variants

        private INodeUpgradeBase m_currentNode;             // 当前要显示的节点
        private EquipData m_equipData = null;               // 当前装备数据

        #endregion        


        #region public functions

        public void Active(bool isActive)
        {
            this.gameObject.SetActive(isActive);
            // Before the first SetData, Active only toggles this object and leaves both sub-nodes
            // as they are.
            if (m_currentNode == null)
            {
                return;
            }
            // 显示当前节点
            m_currentNode.Active(isActive);

            // Needs SetData to have run, since the name comes from the stored equipment and the
            // max state from the node it chose.
            m_equipName.text = EquipCommonUse.GetEquipNameWithColor(m_equipData);

            // 关闭其他节点
            ResetOtherDisacitive(object.ReferenceEquals(m_currentNode, m_nodeMax));
        }

        /// <summary>
        /// Chooses and fills a sub-node but does not show it; the choice becomes visible on the
        /// next Active call.
        /// </summary>
        public void SetData(EquipData equipData)
        {
            m_equipData = equipData;
            bool isMax = EquipCommonUse.CheckIsMax(equipData);
            if (isMax)
            {
                m_currentNode = m_nodeMax;
            }
            else
            {
                m_currentNode = m_nodeNotMax;
            }

            // 判断是否有第二条属性，有则显示背景
            bool hasSecondAttribute = EquipCommonUse.GetEquipPropertyLenth(equipData) > 1;
            m_imgBg.SetActive(hasSecondAttribute);

            m_currentNode.SetData(equipData);
        }

        #endregion


        #region private functions

        private void Awake()
        {
            this.InitAllChildren();

            // The sub-node events are subscribed once, right after InitAllChildren has bound the
            // two sub-nodes.
            m_nodeNotMax.OnEquipUpgradeLevelSuccess += OnEquipUpgradeLevelSuccessCallback;
            m_nodeMax.OnEquipUpgradeQualitySuccess += OnEquipUpgradeQualitySuccessCallback;
        }

        // 当等级升级时
        private void OnEquipUpgradeLevelSuccessCallback(bool isAdvanced, int upgradeTimes)
        {
            if (OnEquipUpgradeLevelSuccess != null)
            {
                OnEquipUpgradeLevelSuccess(isAdvanced, upgradeTimes);
            }
        }

        // 当进阶时
        private void OnEquipUpgradeQualitySuccessCallback(EquipData equipData)
        {
            if (OnEquipUpgradeQualitySuccess != null)
            {
                OnEquipUpgradeQualitySuccess(equipData);
            }
        }

        // 重置其他的splice
        private void ResetOtherDisacitive(bool isMax)
        {
            // isMax true hides the not-max node and false hides the max node; Active has already
            // shown the chosen one.
            if (isMax)
            {
                m_nodeNotMax.Active(false);
            }
            else
            {
                m_nodeMax.Active(false);
            }
        }

        #endregion


        #region events

        public event EquipCommonUse.DOnEquipUpgradeLevelSuccess OnEquipUpgradeLevelSuccess;

        public event EquipCommonUse.DOnEquipUpgradeQualitySuccess OnEquipUpgradeQualitySuccess;

        #endregion
    }
}
