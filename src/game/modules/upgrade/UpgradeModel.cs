/*
 * Carries the old and new values and a close callback from UpgradeDataManager.OpenUpgradeView to
 * UpgradeView, which shows the values and runs the callback when it closes.
 */
using System;
using jalvonia.game.common.ui.model;
using UnityEngine;

namespace game.modules.upgrade
{
    public class UpgradeModel : PanelModelBase
    {
        private int m_oldData;
        public int OldData
        {
            get { return m_oldData; }
            set { m_oldData = value; }
        }

        private int m_newData;
        public int NewData
        {
            get { return m_newData; }
            set { m_newData = value; }
        }

        public Action closeCallback;
    }
}
