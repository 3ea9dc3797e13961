/*
 * Pools damage-number display objects. Init loads the DamageNum prefab once, clones it CachaNum
 * times under the damage layer, and wraps each object in a BattleDamageNumNewUnit on the free
 * list. GetDamageNum moves a free unit to the used list and starts it, and DisposeUnit moves the
 * unit back when its content object raises "stop". Separately, AddDamageNum merges hits per source
 * and damage type, and ShowCacheDamageNum later turns each merged total into one displayed number.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.utils;
using game.common;

namespace game.modules.battle
{
    public class BattleDamageNumNewTool
    {
        /// <summary>
        /// Atlas and glyph sizes. BattleDamageNumNewUnit repeats the same values inline, e.g.
        /// 82/354 for the second label and 31/354 per digit.
        /// </summary>
        public const float SpaceOffset = 10;
        public const float AssetWidth = 354f;
        public const float AssetHeight = 240f;
        public const float FontWidth = 82f;
        public const float FontHeight = 45f;
        public const float NumWidth = 31f;
        public const float NumHeight = 44f;
        public const float FontU = 6;
        public const float FontV = 30;
        public const float NumU = 6;
        public const float NumV = 85;
        public const int RoleNum = 6;
        public const int DamageUnitNum = 1;
        public const float Off2dTo3d = 0.01f;
        public const int PlaneNum = 9;
        /// <summary>
        /// Clones made by Init on top of the prefab instance itself, so the pool starts with 31
        /// units.
        /// </summary>
        public const int CachaNum = 30;

        private GameObject _damageGo;
        /// <summary>
        /// Free units, and GetDamageNum always takes index 0. A unit is in exactly one of the two
        /// lists at any time.
        /// </summary>
        private readonly List<BattleDamageNumNewUnit> _unitList = new List<BattleDamageNumNewUnit>();
        private readonly List<BattleDamageNumNewUnit> _useUnitList = new List<BattleDamageNumNewUnit>();
        private static BattleDamageNumNewTool _instance;
        /// <summary>
        /// Cached hits, keyed first by source index, then by damage type.
        /// </summary>
        private Dictionary<int, Dictionary<DamageType, BattleDamageData>> _cacheDamageNumDataDic = new Dictionary<int, Dictionary<DamageType, BattleDamageData>>();

        public BattleDamageNumNewTool()
        {
        }

        public static BattleDamageNumNewTool Instance
        {
            get
            {
                return _instance ?? (_instance = new BattleDamageNumNewTool());
            }
        }

        public void Init()
        {
            // The guard makes a repeat Init keep the existing pool; only the cache is reset each
            // time.
            if (_damageGo == null)
            {
                _unitList.Clear();
                _useUnitList.Clear();
                _damageGo = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Others/DamageNum.prefab", null, true);
                _unitList.Add(new BattleDamageNumNewUnit(_damageGo));
                DisplayUtil.addChild(DOALayerManager.Instance.DamageLayer, _damageGo);

                for (int i = 0; i < CachaNum; i++)
                {
                    GameObject _go = GameObject.Instantiate(_damageGo);
                    DisplayUtil.addChild(DOALayerManager.Instance.DamageLayer, _go);

                    _unitList.Add(new BattleDamageNumNewUnit(_go));
                }

            }

            _cacheDamageNumDataDic.Clear();
        }

        public void GetDamageNum(int place, string num, int color, int type, GameObject go, bool pureNumber = false)
        {
            // Skips calls made before Init and an amount of exactly "0", which also drops cached
            // totals that sum to 0.
            if (_damageGo == null || num == "0")
                return;
            // The pool is empty, so one more clone is made. The pool grows by one for each extra
            // number shown at once and never shrinks.
            if (_unitList.Count == 0)
            {
                GameObject _go = GameObject.Instantiate(_damageGo);
                DisplayUtil.addChild(DOALayerManager.Instance.DamageLayer, _go);
                _unitList.Add(new BattleDamageNumNewUnit(_go));
            }

            var unit = _unitList[0];
            _unitList.RemoveAt(0);
            _useUnitList.Add(unit);
            unit.Init(num, color, type, go, pureNumber);
        }

        /// <summary>
        /// 缓存伤害飘字
        /// </summary>
        public void AddDamageNum(int source, int num, int color, int type, DamageType damageType)
        {
            if (!_cacheDamageNumDataDic.ContainsKey(source))
            {
                _cacheDamageNumDataDic.Add(source, new Dictionary<DamageType, BattleDamageData>());
            }

            // Only the first hit of a type sets color and type; later hits just add to num. For
            // example, hits of 120 and 80 become one entry of 200 with the first hit's color.
            if (!_cacheDamageNumDataDic[source].ContainsKey(damageType))
            {
                BattleDamageData data = new BattleDamageData();
                data.num = num;
                data.color = color;
                data.type = type;
                _cacheDamageNumDataDic[source].Add(damageType, data);
            }
            else
            {
                _cacheDamageNumDataDic[source][damageType].num += num;
            }
        }

        /// <summary>
        /// 显示缓存的飘字
        /// </summary>
        public void ShowCacheDamageNum()
        {
            if (_cacheDamageNumDataDic.Count > 0)
            {
                foreach (var sourceId in _cacheDamageNumDataDic.Keys)
                {
                    // Sources with no role still lose their entries, because the whole cache is
                    // cleared after the loop.
                    var battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(sourceId);
                    if (battleRole != null)
                    {
                        var unitDic = _cacheDamageNumDataDic[sourceId];
                        foreach (var data in unitDic.Values)
                        {
                            // Shows one number per damage type per source, anchored on the role's
                            // object.
                            GetDamageNum(sourceId, data.num.ToString(), data.color, data.type, battleRole.gameObject);
                        }
                    }
                }

                _cacheDamageNumDataDic.Clear();
            }
        }

        public void Dispose()
        {
            // The loop ends because DisposeUnit removes the unit from _useUnitList on each pass.
            // The objects stay alive in the free list for reuse.
            while (_useUnitList.Count > 0)
            {
                DisposeUnit(_useUnitList[0]);
            }

            _cacheDamageNumDataDic.Clear();
        }

        public void DisposeUnit(BattleDamageNumNewUnit unit)
        {
            // A unit not in use is ignored, so disposing the same unit twice cannot put it on the
            // free list twice.
            if (!_useUnitList.Remove(unit))
                return;
            unit.Dispose();
            _unitList.Add(unit);
        }
    }
}
