using jalvonia.game.common;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.load;
using Assets.Scripts.lib.superFunction;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.publicTools;

namespace game.modules.battle
{
    /// <summary>
    /// An empty MonoBehaviour with only a constructor that does nothing.
    /// </summary>
    public class UIBattleBaseUnit : MonoBehaviour
    {
        public UIBattleBaseUnit()
        {
        }
    }
}
