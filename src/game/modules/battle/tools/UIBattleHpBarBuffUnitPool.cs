/*
 * Pools buff icon units shared by all HP bars. Init empties the list and pre-creates ten inactive,
 * unparented instances. GetBattleHpBarHpBuffUnit takes the first pooled unit, or creates a new one
 * when the pool is empty, then sets its image and activates it. RecircleBattleHpBarBuffUnit
 * deactivates a unit and appends it. Dispose destroys only the units currently in the pool.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;

namespace game.modules.battle.tools
{
    /// <summary>
    /// 战场buff栏对象池
    /// </summary>
    public class UIBattleHpBarBuffUnitPool
    {
        /// <summary>
        /// 预加载datainfounit数量
        /// </summary>
        private const int PRE_LOAD_BUFF_UNIT_NUM = 10;

        /// <summary>
        /// 战场血条buff栏对象池实例
        /// </summary>
        private static UIBattleHpBarBuffUnitPool _instance;

        /// <summary>
        /// 预加载HPBuffInfounit清单
        /// </summary>
        private List<UIBattleHpBarBuffUnit> _preloadBuffUnitList = new List<UIBattleHpBarBuffUnit>();

        /// <summary>
        /// 战场血条buff栏对象池实例
        /// </summary>
        public static UIBattleHpBarBuffUnitPool Instance
        {
            get { return _instance ?? (_instance = new UIBattleHpBarBuffUnitPool()); }
        }

        public void Init()
        {
            // The list is emptied first, so each call leaves exactly ten fresh instances.
            _preloadBuffUnitList.Clear();

            for (var i = 0; i < PRE_LOAD_BUFF_UNIT_NUM; i++)
            {
                // Instances are left unparented; AddOneBuffIcon attaches them to a buff panel.
                var buff_GO = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIBattleHpBuff.prefab", null, true);
                var unit = buff_GO.AddComponent<UIBattleHpBarBuffUnit>();
                buff_GO.SetActive(false);
                _preloadBuffUnitList.Add(unit);
            }
        }

        public void Dispose()
        {
            for (int i = 0; i < _preloadBuffUnitList.Count; i++)
            {
                _preloadBuffUnitList[i].Dispose();
                Object.Destroy(_preloadBuffUnitList[i].gameObject);
            }
            _preloadBuffUnitList.Clear();
        }

        /// <summary>
        /// 回收BattleHpBarBuffUnit
        /// </summary>
        /// <param name="buffUnit"></param>
        public void RecircleBattleHpBarBuffUnit(UIBattleHpBarBuffUnit buffUnit)
        {
            // Callers detach the unit from its panel before returning it here.
            buffUnit.gameObject.SetActive(false);
            _preloadBuffUnitList.Add(buffUnit);
        }

        /// <summary>
        /// 获取UIBattleHpBarBuffUnit
        /// </summary>
        /// <returns></returns>
        public UIBattleHpBarBuffUnit GetBattleHpBarHpBuffUnit(string buffIconName)
        {
            if (_preloadBuffUnitList.Count > 0)
            {
                var hpBuffUnit = _preloadBuffUnitList[0];
                // The image is set before the unit is shown.
                hpBuffUnit.SetData(buffIconName);
                hpBuffUnit.gameObject.SetActive(true);
                _preloadBuffUnitList.RemoveAt(0);
                return hpBuffUnit;
            }
            // Pool is empty: the new unit is not tracked until it is returned through
            // RecircleBattleHpBarBuffUnit, after which it joins the pool.
            var buff_GameObject = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIBattleHpBuff.prefab", null, true);
            var buffUnit = buff_GameObject.AddComponent<UIBattleHpBarBuffUnit>();
            buffUnit.SetData(buffIconName);
            buffUnit.gameObject.SetActive(true);
            return buffUnit;
        }
    }
}
