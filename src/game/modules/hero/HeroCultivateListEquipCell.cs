/*
 * Cultivate-list cell that limits its red dot to equipment state. It subscribes to the two
 * equipment events in Awake and unsubscribes in OnDestroy, so every equipment change re-runs
 * RefreshRedDot while the cell exists. The base RefreshRedDot still skips the check when no hero
 * is bound or the cell is selected.
 */
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using DG.Tweening;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using game.modules.equip;
using game.modules.fashion;
using game.modules.guide;
using game.modules.Skill;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;

namespace game.modules.hero
{
    public class HeroCultivateListEquipCell : HeroCultivateListCell
    {
        public HeroCultivateListEquipCell() : base() { }

        protected override void Awake()
        {
            base.Awake();
            // Both events share one handler; OnDestroy must remove the same delegate for each.
            EventBus.Instance.Add(EquipTypeConst.EQUIP_DATA_CHANGE_NOTIFY, onEquipDataChangeNotify);
            EventBus.Instance.Add(EquipTypeConst.EQUIP_DATA_REFRESH, onEquipDataChangeNotify);
        }

        private void onEquipDataChangeNotify(SimpleEvent obj)
        {
            RefreshRedDot();
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove(EquipTypeConst.EQUIP_DATA_CHANGE_NOTIFY, onEquipDataChangeNotify);
            EventBus.Instance.Remove(EquipTypeConst.EQUIP_DATA_REFRESH, onEquipDataChangeNotify);
        }

        protected override bool CheckRedDot()
        {
            // Only the equipment source is checked. _heroData is non-null here because the base
            // RefreshRedDot tests it first.
            return equip.EquipRedDot.CheckHeroEquipRedHot(_heroData.ID, true);
        }
    }
}
