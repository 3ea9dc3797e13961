/*
 * Pools the HP bar head-display UI units. Init pre-creates twelve inactive instances under the HP
 * bar layer and also initialises the buff icon pool those units borrow from. GetHpbar takes the
 * front of the pool, or creates a new instance, then sets its friend or enemy look, binds it to
 * the target and hides its container until SetHpBarPos shows it. DeleHpBar deactivates a unit and
 * appends it to the pool. Dispose returns the pooled units' icons and destroys their objects.
 */
using System.Collections.Generic;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using game.modules.battle.tools;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle
{
    public class UIBattleHpBarTool
    {
        #region 私有

        /// <summary>
        /// 血条VIP实例
        /// </summary>
        private static UIBattleHpBarTool _instance;

        /// <summary>
        /// 预加载好友血条
        /// </summary>
        private List<UIBattleHpBarUnit> _preloadHpUnitList = new List<UIBattleHpBarUnit>();

        /// <summary>
        /// Number of instances Init creates ahead of time.
        /// </summary>
        private int preLoadNum = 12;
        #endregion

        public UIBattleHpBarTool()
        {
        }

        public static UIBattleHpBarTool Instance
        {
            get { return _instance ?? (_instance = new UIBattleHpBarTool()); }
        }

        public List<UIBattleHpBarUnit> PreLoadHpUnitList
        {
            get { return _preloadHpUnitList; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            for (var i = 0; i < preLoadNum; i++)
            {
                var hpbar_GO = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIBattleHeadDisplayPrefab.prefab",null,true);
                hpbar_GO.SetActive(false);
                hpbar_GO.transform.SetParent(DOALayerManager.Instance.HpBarLayer.transform, false);
                var unit = hpbar_GO.AddComponent<UIBattleHpBarUnit>();
                _preloadHpUnitList.Add(unit);
            }
            // Initialised here so the buff pool is filled before any unit adds an icon.
            UIBattleHpBarBuffUnitPool.Instance.Init();
        }

        public UIBattleHpBarUnit GetHpbar(bool isOwner, GameObject go)
        {
            UIBattleHpBarUnit hpUnit = null;
            GameObject hpBar_GO = null;
            if (_preloadHpUnitList.Count > 0)
            {
                hpUnit = _preloadHpUnitList[0];
                // Reset hands leftover buff icons from the unit's last use back to the buff pool
                // before reuse.
                hpUnit.Reset();
                hpBar_GO = hpUnit.gameObject;
                hpBar_GO.SetActive(true);
                _preloadHpUnitList.RemoveAt(0);
            }
            else
            {
                hpBar_GO = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIBattleHeadDisplayPrefab.prefab", null, true);
                hpBar_GO.transform.SetParent(DOALayerManager.Instance.HpBarLayer.transform, false);
                hpUnit = hpBar_GO.AddComponent<UIBattleHpBarUnit>();
            }
            hpUnit.IsOwner = isOwner;
            hpUnit.Init(go);
            //这里插入空的对象池跳了空血条  然后下个方法刷最终血条量
            hpUnit.HideHp();
            //返回新的血条
            return hpUnit;
        }

        /// <summary>
        /// Icons are not returned here; they stay on the unit until GetHpbar's Reset or Dispose.
        /// </summary>
        public void DeleHpBar(UIBattleHpBarUnit unit)
        {
            unit.gameObject.SetActive(false);
            _preloadHpUnitList.Add(unit);
        }

        /// <summary>
        /// Covers only units currently in the pool.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < _preloadHpUnitList.Count; i++)
            {
                _preloadHpUnitList[i].Dispose();
                Object.Destroy(_preloadHpUnitList[i].gameObject);
            }
            _preloadHpUnitList.Clear();
        }
    }
}
