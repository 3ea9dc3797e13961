/*
 * Exposes a ClickAction that runs each time SuperFunction delivers a "GetMouseClick" event for
 * this GameObject. The listener is registered once in Awake and reads ClickAction at each event,
 * so the action can be set or replaced later.
 */
using Assets.Scripts.lib.superFunction;
using System;
using UnityEngine;

namespace game.modules.trial
{
    public class TrialObjClick : MonoBehaviour
    {
        public Action ClickAction;

        void Awake()
        {
            this.InitAllChildren();
            SuperFunction.Instance.AddEventListener(gameObject, "GetMouseClick", (SuperEvent se) => {
                if (ClickAction != null)
                {
                    ClickAction();
                }
            });
        }

        // Use this for initialization
        void Start()
        {
        
        }
        
        // Update is called once per frame
        void Update()
        {
        
        }
    }
}
