/*
 * One cached damage entry: summed amount, color, display type and category.
 */
using UnityEngine;
using game.common;

namespace game.modules.battle{
  public class BattleDamageData{
	
    public int num;
    public int color;
    public int type;
    public DamageType damageType;
	}
}
