/*
 * Wraps the advanced upgrade panel: it picks NodeAdvancedMax or NodeAdvancedNotMax by
 * EquipCommonUse.CheckIsMax and forwards the children's success events outward. SetData must run
 * before Active, since Active only toggles the GameObject while no child has been chosen.
 */
using jalvonia.game.common.ui;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.equip
{
    public class NodeUpgradeAdvanced : MonoBehaviour, INodeUpgradeBase
    {
        public event EquipCommonUse.DOnEquipUpgradeLevelSuccess OnEquipUpgradeLevelSuccess;

        public event EquipCommonUse.DOnEquipUpgradeQualitySuccess OnEquipUpgradeQualitySuccess;
        [UIChildAttribute("node_not_max")]
        private NodeAdvancedNotMax m_nodeNotMax;
        [UIChildAttribute("node_max")]
        private NodeAdvancedMax m_nodeMax;
        [UIChildAttribute("Text_equip_up_high_name")]
        private Text m_textEquipName;
        [UIChildAttribute("Image_equip_up_gj_bg_2")]
        private GameObject m_imgBg;
        /// <summary>
        /// Child picked by the last SetData; null until then.
        /// </summary>
        private INodeUpgradeBase m_currentNode;
        private EquipData m_equipData;

        #region INodeUpgradeBase
        /// <summary>
        /// Refreshes the name, deactivates the child not in use and passes the flag to the chosen
        /// child. CheckIsMax is read again here, so the hidden child follows the equip's current
        /// state.
        /// </summary>
        public void Active(bool isActive)
        {
            gameObject.SetActive(isActive);
            if (m_currentNode == null)
            {
                return;
            }
            m_textEquipName.text = EquipCommonUse.GetEquipNameWithColor(m_equipData);
            ResetOtherDisacitive(EquipCommonUse.CheckIsMax(m_equipData));
            m_currentNode.Active(isActive);
        }
        public void SetData(EquipData equipData)
        {
            m_equipData = equipData;
            // Binds the children again here, before the node fields are read below.
            this.InitAllChildren();
            bool isMax = EquipCommonUse.CheckIsMax(equipData);
            if (isMax)
            {
                m_currentNode = m_nodeMax;
            }
            else
            {
                m_currentNode = m_nodeNotMax;
            }
            // The background for the second attribute row appears only for equips with more than
            // one property.
            bool haveSecondAttr = EquipCommonUse.GetEquipPropertyLenth(equipData) > 1;
            m_imgBg.SetActive(haveSecondAttr);
            m_currentNode.SetData(equipData);
        }
        private void Awake()
        {
            this.InitAllChildren();
            // Only level success from the not-max node and quality success from the max node are
            // forwarded.
            m_nodeNotMax.OnEquipUpgradeLevelSuccess += OnEquipUpgradeLevelSuccessCallback;
            m_nodeMax.OnEquipUpgradeQualitySuccess += OnEquipUpgradeQualitySuccessCallback;
        }
        #endregion

        #region 回调
        private void OnEquipUpgradeLevelSuccessCallback(bool isAdvanced, int upgradeTimes)
        {
            if (OnEquipUpgradeLevelSuccess != null)
            {
                OnEquipUpgradeLevelSuccess(isAdvanced, upgradeTimes);
            }
        }
        private void OnEquipUpgradeQualitySuccessCallback(EquipData equipData)
        {
            if (OnEquipUpgradeQualitySuccess != null)
            {
                OnEquipUpgradeQualitySuccess(equipData);
            }
        }
        #endregion
        /// <summary>
        /// Deactivates whichever child does not match the given max state; the matching child is
        /// left for the caller to toggle.
        /// </summary>
        private void ResetOtherDisacitive(bool isMax)
        {

            if (isMax)
            {
                m_nodeNotMax.Active(false);
            }
            else
            {
                m_nodeMax.Active(false);
            }
        }
    }
}
