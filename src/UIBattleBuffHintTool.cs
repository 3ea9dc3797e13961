/*
 * Pools buff hint UI units and tracks, for each target object, which hints are showing above it
 * (Good) or below it (every other type). Init pre-creates ten inactive instances under the buff
 * hint layer. GetBuffHint takes one from the front of the pool, or creates a new one, renumbers
 * the target's existing hints and initialises the new one. A unit removes itself from CurExistUp
 * or CurExistDown before handing itself back through DisposeUnit. Dispose destroys the pooled
 * objects and empties both maps.
 */
using System.Collections.Generic;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using game.common;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleBuffHintTool
{
    private static UIBattleBuffHintTool _instance;

    /// <summary>
    /// Maps a target to its upward hints in the order they were added, so the newest is last.
    /// </summary>
    public readonly Dictionary<GameObject, List<UIBattleBuffHintUnit>> CurExistUp = new Dictionary<GameObject, List<UIBattleBuffHintUnit>>();

    /// <summary>
    /// Same as CurExistUp for non-Good hints, whose ranks are negative.
    /// </summary>
    public readonly Dictionary<GameObject, List<UIBattleBuffHintUnit>> CurExistDown = new Dictionary<GameObject, List<UIBattleBuffHintUnit>>();

    /// <summary>
    /// Number of instances Init creates ahead of time.
    /// </summary>
    private int _preLoadNum = 10;

    /// <summary>
    /// Inactive units waiting for reuse: GetBuffHint takes from the front and DisposeUnit appends
    /// to the end.
    /// </summary>
    private List<UIBattleBuffHintUnit> _preloadBuffUnitList = new List<UIBattleBuffHintUnit>();

    public static UIBattleBuffHintTool Instance
    {
        get { return _instance ?? (_instance = new UIBattleBuffHintTool()); }
    }

    public List<UIBattleBuffHintUnit> PreLoadBuffUnitList
    {
        get { return _preloadBuffUnitList; }
    }

    public void Init()
    {
        for (var i = 0; i < _preLoadNum; i++)
        {
            var buff_GO = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIBattleBuffPrefab.prefab", null, true);
            buff_GO.SetActive(false);
            buff_GO.transform.SetParent(DOALayerManager.Instance.BuffHintLayer.transform, false);
            var unit = buff_GO.AddComponent<UIBattleBuffHintUnit>();
            _preloadBuffUnitList.Add(unit);
        }
    }

    /// <summary>
    /// Returns an active, initialised hint registered under go, so the caller gets a unit that is
    /// already placed and animating.
    /// </summary>
    public UIBattleBuffHintUnit GetBuffHint(string name, BuffAnimType type, GameObject go)
    {
        UIBattleBuffHintUnit unit = null;
        if (_preloadBuffUnitList.Count > 0)
        {
            // Reuse path: the unit is taken from the pool and switched back on.
            unit = PreLoadBuffUnitList[0];
            unit.gameObject.SetActive(true);
            PreLoadBuffUnitList.RemoveAt(0);
        }
        else
        {
            // Pool is empty, so a new instance is created and parented. It is never deactivated,
            // so it starts active.
            var gameObject = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIBattleBuffPrefab.prefab", null, true);
            gameObject.transform.SetParent(DOALayerManager.Instance.BuffHintLayer.transform, false);
            unit = gameObject.AddComponent<UIBattleBuffHintUnit>();
        }
        // The new hint gets rank 0, and older hints are renumbered 1..n from the newest, so each
        // older one sits 32 units further along.
        unit.Rank = 0;
        List<UIBattleBuffHintUnit> unitVec;
        // The type chooses both the map and the sign of the ranks.
        if (type == BuffAnimType.Good)
        {
            if (CurExistUp.ContainsKey(go))
            {
                unitVec = CurExistUp[go];
                var n = unitVec.Count;
                for (var i = 0; i < n; i++)
                {
                    // Example: with two existing hints, indices 0 and 1 get ranks 2 and 1, and the
                    // new one keeps 0.
                    unitVec[i].Rank = n - i;
                }
                unitVec.Add(unit);
            }
            else
            {
                unitVec = new List<UIBattleBuffHintUnit> { unit };
                CurExistUp.Add(go, unitVec);
            }
        }
        else
        {
            if (CurExistDown.ContainsKey(go))
            {
                unitVec = CurExistDown[go];
                var n = unitVec.Count;
                for (var i = 0; i < n; i++)
                {
                    // Ranks here are negative, so two existing hints become -2 and -1, and the
                    // stack grows in the opposite direction.
                    unitVec[i].Rank = -(n - i);
                }
                unitVec.Add(unit);
            }
            else
            {
                unitVec = new List<UIBattleBuffHintUnit> { unit };
                CurExistDown.Add(go, unitVec);
            }
        }
        unit.Init(go, type, name);
        return unit;
    }

    /// <summary>
    /// Only deactivates and pools the unit; removing it from the maps is the caller's job, as
    /// UIBattleBuffHintUnit.Dispose does first.
    /// </summary>
    public void DisposeUnit(UIBattleBuffHintUnit unit)
    {
        unit.gameObject.SetActive(false);
        _preloadBuffUnitList.Add(unit);
    }

    /// <summary>
    /// Destroys only the objects currently held in the pool, then clears the pool and both target
    /// maps.
    /// </summary>
    public void Dispose()
    {
        for (var i = 0; i < _preloadBuffUnitList.Count; i++)
        {
            Object.Destroy(_preloadBuffUnitList[i].gameObject);
        }
        _preloadBuffUnitList.Clear();
        CurExistUp.Clear();
        CurExistDown.Clear();
    }
}
