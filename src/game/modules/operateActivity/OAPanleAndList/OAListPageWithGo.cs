/*
 * List page variant whose Go button is bound in the prefab to OnBtnGoClicked. It opens a view only
 * when the jump id is non-zero and a SystemUnlockObj row exists for it, and it uses that row's ID.
 */
using game.data;
using UnityEngine;

namespace game.modules.operateActivity.OAPanleAndList
{
    /// <summary>
    /// 操作活动的列表型，有前往前往前往按钮。
    /// </summary>
    public class OAListPageWithGo : OAListPage
    {
        /// <summary>
        /// 点击Go按钮时调用，按钮需要在prefab中手动编辑绑定
        /// </summary>
        public void OnBtnGoClicked()
        {
            if (m_config.activity_jump_funcId != 0)
            {
                SystemUnlockObj configData = StaticData.GetData<SystemUnlockObj>(m_config.activity_jump_funcId);
                if (configData != null)
                    WrapViewManager.Instance.WrapView((common.EFuncUnlockType)configData.ID);
            }
        }
    }
}
