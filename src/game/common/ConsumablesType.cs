/*
 * Names consumable item categories; only poolItem, value 20, is defined.
 */
using UnityEngine;

namespace game.common {
    public enum ConsumablesType {

		poolItem = 20		// 水池物品
	}
}
