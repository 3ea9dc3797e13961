/*
 * Stores the Image component of the same object when the component wakes.
 */
using Assets.Scripts.lib.eventBus;
using game.common;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oadoubledrop
{
    public class OADoubleDropMainViewTag:MonoBehaviour
    {
        Image img;

        void Awake()
        {
            img = GetComponent<Image>();            
        }

        void OnEnable()
        {

        }

        void OnDisable()
        {

        }
    }
}
