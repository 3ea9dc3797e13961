/*
 * Automatic hero placement for tournament rounds. Both entry points snapshot the six slots as a
 * list of hero IDs, with 0 for empty. They then walk the hero list and place each hero that is not
 * attacking, processed or dead, until the side's processed count reaches four. The hero's array
 * value picks the preferred row, with the other row as fallback. The opponent variant only sends
 * the IDs; the owner variant also spawns and adds each placed role, then sends the IDs, closes
 * arranging and confirms.
 */
using System.Collections.Generic;
using jalvonia.utils;
using game.common.data;
using game.common.roleFactory;
using game.modules.battle.tournament.view;
using UnityEngine;

namespace game.modules.battle.Tournament
{
  public class BattleTournamentRobotController
  {
    public static void AutoRobotEmbattle()
    {
      int processNum = TournamentManager.Instance.OppProcessNum();
      List<int> ids = new List<int>();
      for (int i = 0; i < 6; i++)
      {
        // Opponent roles sit at dictionary keys 6 to 11, which map to list positions 0 to 5.
        int k = i + 6;
        if (BattleManager.Instance.battleRoleController.RoleDic.ContainsKey(k))
        {
          ids.Add(BattleManager.Instance.battleRoleController.RoleDic[k].DataRole.ID);
        }
        else
        {
          ids.Add(0);
        }
      }

      foreach (MatchHeroData data in TournamentManager.Instance.OppHeroDatas)
      {
        // Stops once four heroes count as processed; for example, a processNum of 2 on entry lets
        // at most two more be placed.
        if (processNum < 4)
        {
          if (!data.IsAttack && !data.IsProcess && !data.IsDead)
          {
            AutoEmbattleRule(ids, data);
            data.IsProcess = true;
            processNum++;
          }
        }
        else
        {
          break;
        }
      }
      
      TournamentManager.Instance.SendEmbattleChs(1, ids);
    }

    public static void AutoOwnerEmbattle()
    {
      // Finishes any drag in progress before reading slot occupancy, so the snapshot includes
      // where that role lands.
      BattleManager.Instance.battleEmbattleController.StopDrag();
      int processNum = TournamentManager.Instance.OwnerProcessNum();
      List<int> ids = new List<int>();
      for (int i = 0; i < 6; i++)
      {
        if (BattleManager.Instance.battleRoleController.RoleDic.ContainsKey(i))
        {
          ids.Add(BattleManager.Instance.battleRoleController.RoleDic[i].DataRole.ID);
        }
        else
        {
          ids.Add(0);
        }
      }

      foreach (MatchHeroData data in TournamentManager.Instance.OwnerHeroDatas)
      {
        if (processNum < 4)
        {
          if (!data.IsAttack && !data.IsProcess && !data.IsDead)
          {
            // The returned list position doubles as the owner's dictionary key for adding the
            // role.
            int index = AutoEmbattleRule(ids, data);
            data.IsProcess = true;
            processNum++;

            GameObject go = RoleFactory.Instance.GetRole<TournamentBattleRole>(data.ModelObj, AnimationClipType.attack);
            TournamentBattleRole role = go.GetComponent<TournamentBattleRole>();
            role.Init(true, -1, data);
            role.SetRotation(BattleManager.Instance.battleRoleController.OwnerRotation);
            role.PlayAnim("standby");
            role.OpenOrEndEmbattle(true);
            BattleManager.Instance.battleRoleController.TournamentAddRole(index, role, true);
          }
        }
        else
        {
          break;
        }
      }

      TournamentManager.Instance.SendEmbattleChs(0, ids);
      BattleManager.Instance.battleEmbattleController.StartOrStopEmbattle(false);
      TournamentManager.Instance.OwnerEmbattleConfrim();
    }

    /// <summary>
    /// An array value of 1 routes to AddBefore and any other value to AddAfter. The chosen ID is
    /// written into ids, so later heroes see that slot as taken.
    /// </summary>
    private static int AutoEmbattleRule(List<int> ids, MatchHeroData data)
    {
      int noUserIndex = -1;
      if (data.heroObj.array == 1)
      {
        noUserIndex = AddBefore(ids, data);
      }
      else
      {
        noUserIndex = AddAfter(ids, data);
      }
      return noUserIndex;
    }
    
    //前排格斗家
    private static int AddBefore(List<int> ids, MatchHeroData data)
    {
      int noUserIndex = -1;
      bool flag = false;
      // Slots 0-2 form the front row and 3-5 the back. A front hero takes the lowest free front
      // slot, else the lowest free back slot; for example, ids {5,7,9,0,0,0} puts it at 3.
      int num = 3;
      for (int i = 0; i < num; i++)
      {
        if (ids[i] == 0)
        {
          flag = true;
          ids[i] = data.ID;
          noUserIndex = i;
          break;
        }
      }

      if (!flag)
      {
        for (int i = num; i < 6; i++)
        {
          if (ids[i] == 0)
          {
            flag = true;
            ids[i] = data.ID;
            noUserIndex = i;
            break;
          }
        }
      }
      // Returns -1 and logs an error when all six slots are taken.
      if (!flag)
      {
        SuperDebug.LogError("居然没有地方放格斗家了");
      }
      return noUserIndex;
    }

    //后排格斗家
    private static int AddAfter(List<int> ids, MatchHeroData data)
    {
      bool flag = false;
      int noUserIndex = -1;
      // Mirror of AddBefore with the back row first; for example, ids {0,0,0,4,0,0} places the
      // hero at 4.
      int num = 3;
      for (int i = num; i < 6; i++)
      {
        if (ids[i] == 0)
        {
          flag = true;
          ids[i] = data.ID;
          noUserIndex = i;
          break;
        }
      }
      if (!flag)
      {
        for (int i = 0; i < num; i++)
        {
          if (ids[i] == 0)
          {
            flag = true;
            ids[i] = data.ID;
            noUserIndex = i;
            break;
          }
        }
      }
      
      if (!flag)
      {
        SuperDebug.LogError("居然没有地方放格斗家了");
      }
      return noUserIndex;
    }
  }
}
