/*
 * Shows Target only while the activity ActID is open. It checks again on enable, on SetActID and
 * whenever the event bus reports an open-state change. The listener is added in Start and removed
 * in OnDestroy, so it also runs while the component is disabled.
 */
using Assets.Scripts.lib.eventBus;
using game.common.manager;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.operateactivity.oadoubledrop
{
    public class OADoubleDropTagNew : MonoBehaviour
    {
        public DynamicActivityId ActID;
        public GameObject Target;

        void Start()
        {
            EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE",OnStateChanged);
        }

        void OnStateChanged(SimpleEvent e)
        {
            Refresh();
        }

        void OnEnable()
        {
            Refresh();

        }

        public void SetActID(DynamicActivityId id)
        {
            ActID = id;
            Refresh();
        }

        void Refresh()
        {            
            bool show = OperateActivityManager.Instance.InquireOAIsOpen(ActID);
            // Target may be unset; then the open state is read and nothing is changed.
            if(Target != null)
            {
                Target.gameObject.SetActive(show);
            }
        }

        void OnDestroy()
        {
            EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnStateChanged);
        }
    }
}
