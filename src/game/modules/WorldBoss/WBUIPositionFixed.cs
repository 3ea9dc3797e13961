/*
 * Places this object according to the world boss state: the first list entry whose state matches
 * supplies the local position, and defaultPosition is used when none matches. The default can be
 * captured from the current position through the inspector context menu or when the component is
 * reset.
 */
using System.Collections.Generic;
using UnityEngine;
using WorldBoss;

namespace game.modules.WorldBoss
{
    public class WBUIPositionFixed : MonoBehaviour
    {
        [SerializeField]
        private List<WBUIPosition> list;

        [Header("默认位置")]
        [ContextMenuItem("将当前坐标填入","ContextMenuFunc2")]
        [SerializeField]
        private Vector3 defaultPosition;

        /// <summary>
        /// Called by the context menu item declared on defaultPosition.
        /// </summary>
        private void ContextMenuFunc2()
        {
            this.defaultPosition = this.transform.localPosition;
        }

        void Reset()
        {
            this.defaultPosition = this.transform.localPosition;
        }

        public void SetPosition(WorldBossState _state)
        {
            // Null is treated as WaitingFight, so the waiting layout is used before any state is
            // known.
            if (_state == WorldBossState.Null)
            {
                _state = WorldBossState.WaitingFight;
            }

            // The first matching entry wins, and later entries for the same state are ignored.
            for (int i = 0; i < list.Count; i++)
            {
                WBUIPosition wbPos = list[i];
                if (wbPos.state == _state)
                {
                    if (this.transform.localPosition != list[i].localPosition)
                    {
                        this.transform.localPosition = list[i].localPosition;
                    }
                    return;
                }
            }


            if (this.transform.localPosition != this.defaultPosition)
            {
                this.transform.localPosition = this.defaultPosition;
            }
        }
    }
}
