/*
 * Broadcasts ExpRoleDie on the global event bus when MachineDie is called; ExpRoleController's Die
 * handler hides its object on that event.
 */
using Assets.Scripts.lib.eventBus;
using game.data;
using UnityEngine;

namespace game.modules.battle
{
    public class ExpRoleEventTrigger : MonoBehaviour
    {

        void Awake()
        {
            this.InitAllChildren();
        }

        void Start()
        {
        }

        void Update()
        {
        }

        public void MachineDie()
        {
            EventBus.Instance.Dispatch("ExpRoleDie");
        }
    }
}
