/*
 * Exposes the Text_x2 child as Number; it is bound when the component wakes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oadoubledrop
{
    public class OADoubleDropNumber : MonoBehaviour
    {
        [UIChildAttribute("Text_x2")]
        public Text Number;

        void Awake()
        {
            this.InitAllChildren();
        }
    }
}
