/*
 * Base class for the tab pages of the operate-activity view. Open records which activity the page
 * shows and activates the page, Close deactivates it, and the other virtual methods are empty
 * hooks for subclasses.
 */
using game.common.manager;
using MsgPb;
using System;
using UnityEngine;

namespace game.modules.operateActivity
{
    public class OATabPageBase : MonoBehaviour
    {
        [NonSerialized]
        protected DynamicActivityId m_selfOAId;

        [NonSerialized]
        public string path;

        public virtual void Init()
        {

        }

        public virtual void Dispose()
        {

        }

        public virtual void Open(DynamicActivityId oAId)
        {
            m_selfOAId = oAId;
            this.gameObject.SetActive(true);
        }

        public virtual void ReTop()
        {

        }

        public virtual void Close()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Uses the id that Open stored, so it only targets the right activity after Open has run.
        /// </summary>
        protected void ReqOAInfo(System.Action<RetDynamicActivity> cb)
        {
            OperateActivityManager.Instance.ReqOAInfo(m_selfOAId, cb);
        }
    }
}
