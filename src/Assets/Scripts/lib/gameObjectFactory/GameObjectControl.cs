using System;
using UnityEngine;

namespace Assets.Scripts.lib.gameObjectFactory
{

    public class GameObjectControl : MonoBehaviour
    {

        /// <summary>
        /// Invoked once when this object is destroyed, which includes scene unload. Leaving it
        /// unassigned does nothing.
        /// </summary>
        public Action delUseNum;

        // Use this for initialization
        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }

        private void OnDestroy()
        {
            if (delUseNum != null)
            {
                delUseNum();
            }
        }
    }
}
