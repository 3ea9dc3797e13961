/*
 * Builds a six-slot battle formation panel. Awake finds each slot object by name, places a hero
 * head prefab inside it and attaches a head view with its event listener. Open then shows the
 * tournament combat object only for PVT battles.
 */
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;
using Assets.Scripts.lib.publicTools;
using game.common;

namespace game.modules.battle
{
    /// <summary>
    /// 战场布阵
    /// </summary>
    public class BattleEmbattlePanelSubView : BattleSubViewBase
    {
        [UIChild("Tournament_combat")]
        private GameObject Tournament_combat;

        /// <summary>
        /// Filled in Awake with one head view per slot; index i belongs to slot
        /// Panel_Embattle_hero(i+1).
        /// </summary>
        private BattleHeadView[] tempRoleHeadList;
        private BattleHeadView[] RoleHeadList;
        private GameObject[] BattleHeroHeadList;
        #region life cycle


        //------------------------------------------------------------
        private void Awake()
        {
            this.InitAllChildren();
            tempRoleHeadList = new BattleHeadView[6];
            RoleHeadList = new BattleHeadView[6];
            BattleHeroHeadList = new GameObject[6];

            // Slot names are 1-based, so i = 0 finds Panel_Embattle_hero1 but names its head
            // Panel_Battle_hero_head_0.
            for (int i = 0; i < 6; i++)
            {
                //Panel_Embattle_hero1 - 6
                GameObject posObject = PublicTools.FindChild(this.gameObject, "Panel_Embattle_hero" + (i + 1));
                BattleHeroHeadList[i] = posObject;
                //预制体
                GameObject headObject = GameObjectFactory.Instance.GetGameObject(
                      "Assets/Prefabs/GUI/UIBattleHreoPrefab.prefab",
                    null,
                     true);

                headObject.name = "Panel_Battle_hero_head_" + i;
                // Passing false keeps the prefab's local position, rotation and scale relative to
                // the slot rather than its world placement.
                headObject.transform.SetParent(posObject.transform, false);
                tempRoleHeadList[i] = headObject.AddComponent<BattleHeadView>();
                tempRoleHeadList[i].Listener = game.common.ui.events.UIEventListener.Get(tempRoleHeadList[i].gameObject);
            }
        }
        #endregion

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Re-evaluated on every Open, so the object is hidden again for any non-PVT battle.
            Tournament_combat.SetActive(BattleManager.Instance.BattleType == EBattleType.PVT);
        }
        public override void ClearUI()
        {
            base.ClearUI();
        }
    }
}
