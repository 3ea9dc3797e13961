/*
 * Battle role variant whose overridden Update skips the base role's per-frame logic entirely.
 */
using UnityEngine;

public class GoldBoxTest : game.modules.battle.BattleRole
{

  void Start()
  {
  }

  protected override void Update()
  {
  }
}
