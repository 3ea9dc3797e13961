/*
 * An ItemCell that, after its base Start, adds an OADoubleDropTag to its own object so the cell
 * carries the double-drop badge.
 */
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oadoubledrop
{
    public class OADoubleDropItemCell : ItemCell
    {
        protected override void Start()
        {
            base.Start();
            gameObject.AddComponent<OADoubleDropTag>();
        }
    }
}
