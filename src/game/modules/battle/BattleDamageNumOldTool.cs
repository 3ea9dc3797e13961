/*
 * Keeps one damage-number object per role slot, six in all, each driven by one
 * BattleDamageNumOldUnit. Init builds the units, loads the prefab for slot 0 and clones it for
 * slots 1 to 5 under the main layer. GetDamageNum maps a place to a slot, starts the slot's unit
 * if it is idle, and records it in CurExist for its target so that earlier numbers on that target
 * stack higher. Update is the only shown path that makes the units write their shader vectors.
 * Dispose destroys the objects and empties every table.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;

namespace game.modules.battle
{
    public class BattleDamageNumOldTool
    {
        public const float SpaceOffset = 10;
        public const float AssetWidth = 354f;
        public const float AssetHeight = 240f;
        public const float FontWidth = 94f;
        public const float FontHeight = 52f;
        public const float NumWidth = 31f;
        public const float NumHeight = 44f;
        public const float FontU = 6;
        public const float FontV = 24;
        public const float NumU = 6;
        public const float NumV = 85;
        /// <summary>
        /// Slot count: places 0..5 and 6..11 share these slots.
        /// </summary>
        public const int RoleNum = 6;
        /// <summary>
        /// With one unit per slot, a slot shows only one number at a time.
        /// </summary>
        public const int DamageUnitNum = 1;
        public const float Off2dTo3d = 0.01f;
        public const int PlaneNum = 9;

        private GameObject _damageGo;
        private readonly Dictionary<int, BattleDamageNumOldUnit[]> _damageDic = new Dictionary<int, BattleDamageNumOldUnit[]>();
        /// <summary>
        /// Units shown per target object, in order of arrival; each unit removes itself in its
        /// Dispose.
        /// </summary>
        public readonly Dictionary<GameObject, List<BattleDamageNumOldUnit>> CurExist = new Dictionary<GameObject, List<BattleDamageNumOldUnit>>();
        private readonly Dictionary<int, GameObject> _goDic = new Dictionary<int, GameObject>();
        private static BattleDamageNumOldTool _instance;

        public BattleDamageNumOldTool()
        {
        }

        public static BattleDamageNumOldTool Instance
        {
            get
            {
                return _instance ?? (_instance = new BattleDamageNumOldTool());
            }
        }

        public void Init()
        {
            // Init expects empty tables. Dictionary.Add throws on a key already present, so Init
            // must not run twice without a Dispose in between.
            for (var i = 0; i < RoleNum; i++)
            {
                var units = new BattleDamageNumOldUnit[DamageUnitNum];
                for (var j = 0; j < DamageUnitNum; j++)
                {
                    // Every unit gets index 0 here, so all units use positions0, fix0 and
                    // offset0..offset8, each on its own slot's material.
                    units[j] = new BattleDamageNumOldUnit(j);
                }
                _damageDic.Add(i, units);
            }
            _damageGo = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Others/DamageNum.prefab", null, true);
            // Passing false keeps the prefab's local transform under MainLayer.
            _damageGo.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
            SetGo(0, _damageGo);
            for (var i = 1; i < RoleNum; i++)
            {
                CreateDamageGo(i);
            }
        }

        public void Update()
        {
            // Only slots registered in _goDic are updated, each through all of its units.
            var enumerator = _goDic.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var units = _damageDic[enumerator.Current.Key];
                for (var i = 0; i < DamageUnitNum; i++)
                {
                    var unit = units[i];
                    unit.Update();
                }
            }
        }

        private void SetGo(int index, GameObject go)
        {
            _goDic.Add(index, go);
            var units = _damageDic[index];
            for (var i = 0; i < DamageUnitNum; i++)
            {
                units[i].SetDamageGo(go);
            }
        }

        private void CreateDamageGo(int index)
        {
            var go = GameObject.Instantiate(_damageGo);
            go.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
            SetGo(index, go);
        }

        public void GetDamageNum(int place, string num, int color, int type, GameObject go)
        {
            // Folds places 6..11 onto slots 0..5, e.g. place 8 uses slot 2. A place outside 0..11
            // has no slot, and the lookup throws.
            var index = place >= 6 ? place - 6 : place;
            if (!_goDic[index].activeSelf)
            {
                _goDic[index].SetActive(true);
            }
            var units = _damageDic[index];
            for (var i = 0; i < DamageUnitNum; i++)
            {
                // Only an idle unit (state 0) is started. If every unit of the slot is busy, the
                // number is dropped.
                if (units[i].GetState() == 0)
                {
                    var unit = units[i];
                    List<BattleDamageNumOldUnit> list;
                    if (CurExist.ContainsKey(go))
                    {
                        list = CurExist[go];
                        var count = list.Count;
                        for (var j = 0; j < count; j++)
                        {
                            // Older entries get larger ranks: with two already shown, the first
                            // gets 2 and the second 1. The new unit keeps Rank 0 from construction
                            // or its last Dispose, so it sits lowest.
                            list[j].Rank = count - j;
                        }
                        list.Add(unit);
                    }
                    else
                    {
                        list = new List<BattleDamageNumOldUnit>();
                        list.Add(unit);
                        CurExist.Add(go, list);
                    }
                    unit.Init(num, color, type, go);
                    break;
                }
            }
        }

        public void Dispose()
        {
            _damageDic.Clear();
            var enumerator = _goDic.Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var go = enumerator.Current;
                // Destroys each slot object, including the prefab instance in slot 0.
                GameObject.Destroy(go);
            }
            CurExist.Clear();
            _goDic.Clear();
        }
    }
}
