/*
 * Declares an empty MonoBehaviour with only a parameterless constructor and no behaviour of its
 * own.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle
{
    public class UIBattleBaseUnit : MonoBehaviour
    {
        public UIBattleBaseUnit()
        {
        }
    }
}
