/*
 * Detects a rise in a tracked value and, when one is pending, shows the upgrade dialog once before
 * the shop tips view. Setup seeds both values while the old one is still zero. After that it
 * records each new value and clears the play flag when the new value exceeds the old one.
 * OpenUpgradeView hands the pair to the dialog, then sets the flag again, which shifts the new
 * value into the old one.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.modules.Shop;
using System;

namespace game.modules.upgrade
{
    public class UpgradeDataManager
    {
        private static UpgradeDataManager _instance;

        public static UpgradeDataManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UpgradeDataManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Drops the shared instance, so the next Instance access starts from zeroed values with
        /// the flag set.
        /// </summary>
        public void Dispose()
        {
            _instance = null;
        }

        private bool _isPlay = true;

        public bool isPlay
        {
            get { return _isPlay; }
            private set
            {
                if (value == true)
                {
                    _isPlay = value;
                    m_oldData = m_newData;
                    m_newData = 0;
                }
            }
        }

        private int m_oldData = 0;
        public int OldData { get { return m_oldData; } }
        private int m_newData = 0;
        public int NewData { get { return m_newData; } }

        /// <summary>
        /// Example: Setup(5) gives old 5 and new 5. Setup(7) gives new 7, which is above 5, so the
        /// flag clears. After the dialog opens the pair is 7 and 0, and a further Setup(7) leaves
        /// the flag set because 7 is not above 7.
        /// </summary>
        public void Setup(int data)
        {
            if (m_oldData == 0)
            {
                m_oldData = data;
                m_newData = data;
            }
            else
            {
                m_newData = data;
                if (_isPlay && m_newData > m_oldData)
                {
                    _isPlay = false;
                }
            }
        }

        public void OpenUpgradeView(Action closeCallback = null)
        {
            if (!isPlay)
            {
                UpgradeModel Model = new UpgradeModel();
                Model.OldData = this.OldData;
                Model.NewData = this.NewData;
                // The dialog's close callback leads on to the shop tips view, so the caller's
                // callback comes after both.
                Model.closeCallback = delegate
                {
                    ShopTool.OpenHighShopTipsView(closeCallback);
                };
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userUpGradeDialog, Model);
                // Must run after the model is filled, because the setter moves NewData into
                // OldData and zeroes NewData.
                isPlay = true;
            }
            else
            {
                ShopTool.OpenHighShopTipsView(closeCallback);
            }
        }
    }
}
