/*
 * A tab page that shows either the normal or the advanced upgrade panel, chosen by the equipment's
 * equipment_type. Awake subscribes to the success events of both panels once and forwards them
 * through this page's own events, so listeners hear about successes from whichever panel is in
 * use. SetData must run before the tab is turned on or off, because those handlers use the panel
 * that SetData picks.
 */
using game.common.ui;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.tabButton;
using game.modules.bag;
using Assets.Scripts.lib.eventBus;
using UnityEngine;

namespace game.modules.equip
{
    public class WidgetEquipUpgrade : TabPage
    {
        private EquipData m_equipData;

        [UIChild("Panel_equip_normal")]
        private NodeUpgradeNormal m_upgradeNormal;

        [UIChild("Panel_equip_advanced")]
        private NodeUpgradeAdvanced m_upgradeAdvanced;

        /// <summary>
        /// Stays null until SetData picks a panel.
        /// </summary>
        private INodeUpgradeBase m_currentUpgradeNode;

        public event EquipCommonUse.DOnEquipUpgradeLevelSuccess OnEquipUpgradeLevelSuccess;
        public event EquipCommonUse.DOnEquipUpgradeQualitySuccess OnEquipUpgradeQualitySuccess;

        public void SetData(EquipData equipData)
        {
            m_equipData = equipData;
            // equipment_type 4 or higher selects the advanced panel and 3 or lower the normal one.
            // Only the panel not chosen is turned off here; the chosen one is shown by
            // OnTabPageActive.
            if (equipData.EquipObj.equipment_type > 3)
            {
                m_currentUpgradeNode = m_upgradeAdvanced;
                m_upgradeNormal.Active(false);
            }
            else
            {
                    m_currentUpgradeNode = m_upgradeNormal;
                    m_upgradeAdvanced.Active(false);
            }

            m_currentUpgradeNode.SetData(equipData);
        }

        protected void Awake()
        {
            this.InitAllChildren();
            m_upgradeNormal.OnEquipUpgradeLevelSuccess += OnEquipUpgradeLevelSuccessCallback;
            m_upgradeNormal.OnEquipUpgradeQualitySuccess += OnEquipUpgradeQualitySuccessCallback;
            m_upgradeAdvanced.OnEquipUpgradeLevelSuccess += OnEquipUpgradeLevelSuccessCallback;
            m_upgradeAdvanced.OnEquipUpgradeQualitySuccess += OnEquipUpgradeQualitySuccessCallback;
        }

        private void OnEquipUpgradeLevelSuccessCallback(bool isAdvanced,int upgradeTimes)
        {
            // The null check covers the case where nothing has subscribed to this page's event.
            if (OnEquipUpgradeLevelSuccess != null)
            {
                OnEquipUpgradeLevelSuccess(isAdvanced,upgradeTimes);
            }
        }

        private void OnEquipUpgradeQualitySuccessCallback(EquipData equipData)
        {
            if (OnEquipUpgradeQualitySuccess != null)
            {
                OnEquipUpgradeQualitySuccess(equipData);
            }
        }

        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            m_currentUpgradeNode.Active(true);
        }

        public override void OnTabPageDeactive(int index)
        {
            base.OnTabPageDeactive(index);
            m_currentUpgradeNode.Active(false);
        }
    }
}
