/*
 * Handles the player's drag-and-drop arrangement of tournament heroes across ROLE_MAX slots. Init
 * creates one slot marker per slot, and the marker's mouse enter and exit events highlight a drop
 * target. A drag starts either from the hero list (DownHandler then ExitHandler, which spawns a
 * new role) or from a placed role (StartDrag with isNew false, which lifts it out of its slot).
 * While a placed role is dragged, hovering another occupied slot previews a swap, and the next
 * hover undoes it. StopDrag places, discards or returns the role, clears the drag state and
 * reports the arrangement.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superFunction;
using jalvonia.utils;
using game.common.data;
using game.common.roleFactory;
using game.modules.battle.tournament.view;
using UnityEngine;

namespace game.modules.battle.Tournament
{
  public class BattleEmbattleController
  {
    /// <summary>
    /// One marker per slot, indexed by slot number and filled only by Init.
    /// </summary>
    private readonly List<BattlePosEffectItem> _posEffects;

    /// <summary>
    /// Slot pressed in the hero list, set by DownHandler; -1 when no press is pending.
    /// </summary>
    private int _downIndex = -1;

    /// <summary>
    /// Slot currently highlighted as the drop target; -1 means none, and a new role dropped with no
    /// target is disposed.
    /// </summary>
    private int _frontIndex = -1;

    private TournamentBattleRole _curRole;

    /// <summary>
    /// When true, an existing hero that is not attacking is disposed on drop instead of being
    /// placed back (see StopDrag).
    /// </summary>
    public bool IsEnterPanel;

    private bool _isDraging;

    /// <summary>
    /// True when the dragged role was spawned from the list rather than picked up from a slot.
    /// </summary>
    private bool _isNew;
    /// <summary>
    /// Slot the dragged role was lifted from; swap previews move displaced heroes here.
    /// </summary>
    private int _originalIndex = -1;
    /// <summary>
    /// Hero moved into the original slot by a swap preview, with _moveIndex holding its own slot;
    /// null when no preview is active.
    /// </summary>
    private TournamentBattleRole _moveRole;
    private int _moveIndex;

    public BattleEmbattleController()
    {
      _posEffects = new List<BattlePosEffectItem>();
    }

    public void Init()
    {
      for (int i = 0; i < TournamentData.ROLE_MAX; i++)
      {
        GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/EmbattlePosEffect.prefab", null, true);
        go.transform.name = "characterRoot" + i;
        BattlePosEffectItem item = go.AddComponent<BattlePosEffectItem>();
        _posEffects.Add(item);
        item.Init(i);
        // Copies the loop index so each closure keeps its own slot number instead of sharing the
        // for-loop variable.
        int temp = i;
        SuperFunction.Instance.AddEventListener(go, "GetMouseEnter", (SuperEvent se) => { OnEnterHandler(temp); });
        SuperFunction.Instance.AddEventListener(go, "GetMouseExit", (SuperEvent se) => { OnExitHandler(temp); });
      }
    }

    private void OnExitHandler(int index)
    {
      if (!_isDraging)
      {
        return;
      }
      // Only new roles clear the highlight on exit; a lifted role keeps it until the next enter
      // moves it.
      if (_isNew)
      {
        _frontIndex = -1;
        _posEffects[index].SetOn(false);
      }
    }

    private void OnEnterHandler(int index)
    {
      if (!_isDraging)
      {
        return;
      }
      if (_isNew)
      {
        TournamentBattleRole role =
          BattleManager.Instance.battleRoleController.GetRoleByIndex(index) as TournamentBattleRole;
        // New roles may target only empty slots; entering an occupied one leaves the previous
        // highlight in place.
        if (role == null)
        {
          if (_frontIndex > -1)
          {
            _posEffects[_frontIndex].SetOn(false);
          }
          _frontIndex = index;
          _posEffects[index].SetOn(true);
        }
      }
      else
      {
        if (_frontIndex >-1)
        {
          _posEffects[_frontIndex].SetOn(false);
        }
        // Undoes the previous preview swap first, on any slot. It puts the displaced hero back in
        // its own slot before swapping with the next one.
        if (_moveRole != null)
        {
          BattleManager.Instance.battleRoleController.TournamentDelRole(_originalIndex);
          BattleManager.Instance.battleRoleController.TournamentAddRole(_moveIndex,_moveRole,true);
          _moveRole = null;
          _moveIndex = -1;
        }
        TournamentBattleRole role =
          BattleManager.Instance.battleRoleController.GetRoleByIndex(index) as TournamentBattleRole;
        if (role != null)
        {
          // Hovering the original slot previews nothing. Any other occupied slot sends its hero to
          // the original slot: for example, lifting from 2 and hovering 4 moves 4's hero into 2.
          if (_originalIndex != index)
          {
            _moveRole = role;
            _moveIndex = index;
            BattleManager.Instance.battleRoleController.TournamentDelRole(index);
            BattleManager.Instance.battleRoleController.TournamentAddRole(_originalIndex, role, true);
          }
        }

        // A lifted role highlights whatever slot is hovered, whether empty or occupied.
        _frontIndex = index;
        _posEffects[index].SetOn(true); 

      }
    }


    public void StartOrStopEmbattle(bool value)
    {
      // The hint id depends on whether the battle has started and whether arranging opens or
      // closes: started gives 3 or 0, not started gives 1 or 2.
      if (TournamentManager.Instance.IsStartBattle)
      {
        if (value)
        {
          BattleManager.Instance.battleView.ShowBattleHint(3);
        }
        else
        {
          BattleManager.Instance.battleView.ShowBattleHint(0);
        }
      }
      else
      {
        if (value)
        {
          BattleManager.Instance.battleView.ShowBattleHint(1);
        }
        else
        {
          BattleManager.Instance.battleView.ShowBattleHint(2);
        }
      }

      BattleManager.Instance.battleView.StartOrStopEmbattle(value);
      BattleManager.Instance.BattlePlaceIns.character_root.SetActive(value);
      BattleManager.Instance.BattlePlaceIns.place_mouse.SetActive(value);
      // Each placed role gains or loses its mouse-down listener, so roles can be picked up only
      // while arranging is open.
      for (int i = 0; i < TournamentData.ROLE_MAX; i++)
      {
        TournamentBattleRole role =
          BattleManager.Instance.battleRoleController.GetRoleByIndex(i) as TournamentBattleRole;
        if (role != null)
        {
          role.OpenOrEndEmbattle(value);
        }
      }
    }

    public void RobotEmbattle()
    {
      if (TournamentManager.Instance.OppIsRobot())
      {
        BattleTournamentRobotController.AutoRobotEmbattle();
      }
    }

    public void DownHandler(int index)
    {
      _downIndex = index;
    }

    public void ExitHandler(int index)
    {
      // Spawns a role only after a press recorded by DownHandler, and consumes that press. Nothing
      // is spawned while another role is already held.
      if (_downIndex == -1)
      {
        return;
      }
      _downIndex = -1;
      if (_curRole == null)
      {
        GameObject go =
          RoleFactory.Instance.GetRole<TournamentBattleRole>(
            TournamentManager.Instance.OwnerHeroDatas[index].ModelObj, AnimationClipType.attack);
        _curRole = go.GetComponent<TournamentBattleRole>();
        // The new role has place index -1 and no slot until StopDrag adds it at the highlighted
        // one.
        _curRole.Init(true, -1, TournamentManager.Instance.OwnerHeroDatas[index]);
        _curRole.SetRotation(BattleManager.Instance.battleRoleController.OwnerRotation);
        _curRole.PlayAnim("standby");
        _curRole.OpenOrEndEmbattle(true);
        StartDrag(true, _curRole);
      }
    }

    public void StartDrag(bool isNew, TournamentBattleRole role)
    {
      _isNew = isNew;
      _isDraging = true;
      _curRole = role;
      _curRole.StartDrag();
      // Lifting a placed role removes it from its slot at once and highlights that slot, so
      // dropping it without moving returns it there.
      if (!_isNew)
      {
        _frontIndex = _curRole.PlaceIndex;
        _posEffects[_frontIndex].SetOn(true);
        _originalIndex = _frontIndex;
        BattleManager.Instance.battleRoleController.TournamentDelRole(_originalIndex);
      }
    }

    public void StopDrag()
    {
      if (_isDraging)
      {
        _curRole.StopDrag();
        if (_isNew)
        {
          // A new role goes to the highlighted slot; with no highlight it drops its mouse listener
          // and is disposed.
          if (_frontIndex > -1)
          {
            BattleManager.Instance.battleRoleController.TournamentAddRole(_frontIndex, _curRole, true);
          }
          else
          {
            _curRole.OpenOrEndEmbattle(false);
            _curRole.Dispose();
          }
        }
        else
        {
          MatchHeroData heroData = _curRole.DataRole as MatchHeroData;
          // An existing hero that is not attacking and is dropped while IsEnterPanel is set is
          // disposed. Otherwise it goes to the highlighted slot, which may be its original one.
          if (heroData != null && !heroData.IsAttack && IsEnterPanel)
          {
            _curRole.Dispose();
          }
          else
          {
            BattleManager.Instance.battleRoleController.TournamentAddRole(_frontIndex, _curRole, true); 
          }
        }
        if (_frontIndex > -1)
        {
          _posEffects[_frontIndex].SetOn(false);
        }
        // Clears the held role and preview state so the next drag starts fresh; _originalIndex is
        // set again by each lift.
        _curRole = null;
        _isNew = false;
        _isDraging = false;
        _frontIndex = -1;
        _moveRole = null;
        _moveIndex = -1;
        TournamentManager.Instance.OwnerEmbattleChs();
      }
    }


    public void Destroy()
    {
    }
  }

  /// <summary>
  /// Slot marker set at a battle position; it shows an on or off effect and the zi child for its
  /// own slot index.
  /// </summary>
  public class BattlePosEffectItem : MonoBehaviour
  {
    [UIChild("eff_ui_Main_demo_Stance01_off")] private GameObject eff_ui_Main_demo_Stance01_off;

    [UIChild("eff_ui_Main_demo_Stance_on")] private GameObject eff_ui_Main_demo_Stance_on;

    [UIList("zi", 1, TournamentData.ROLE_MAX, false)]
    private List<GameObject> zis;

    void Awake()
    {
      this.InitAllChildren();
    }

    public void Init(int num)
    {
      // Takes the slot's local position, parents itself under character_root and scales to 0.8.
      // The collider's 1.8 x 0.05 x 1.8 size times 0.8 gives 1.44 x 0.04 x 1.44 local units for
      // mouse hits.
      transform.localPosition = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(num).transform.localPosition;
      DisplayUtil.addChild(BattleManager.Instance.BattlePlaceIns.character_root, gameObject);
      transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
      var b = gameObject.AddComponent<BoxCollider>();
      Vector3 size = new Vector3(1.8f, 0.05f, 1.8f);
      b.size = size * 0.8f;
      // Only the zi child at this slot's index is shown.
      for (int i = 0; i < TournamentData.ROLE_MAX; i++)
      {
        zis[i].SetActive(i == num);
      }
      
      SetOn(false);
    }

    public void SetOn(bool value)
    {
      eff_ui_Main_demo_Stance01_off.SetActive(!value);
      eff_ui_Main_demo_Stance_on.SetActive(value);
    }
  }
}
