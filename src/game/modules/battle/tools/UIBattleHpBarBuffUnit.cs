/*
 * One buff icon inside an HP bar's buff panel. Awake calls InitAllChildren on it, and SetData
 * loads the named PNG from the Battle UI path into its "buff_icon" child. Dispose and the frame
 * methods do nothing.
 */
using UnityEngine;

namespace game.modules.battle.tools
{
    /// <summary>
    /// 战场buff栏buff unit
    /// </summary>
    public class UIBattleHpBarBuffUnit : MonoBehaviour
    {
        [UIChildAttribute("buff_icon")]
        private GameObject _buff_icon;

        public UIBattleHpBarBuffUnit()
        {
        }

        void Awake()
        {
            this.InitAllChildren<UIBattleHpBarBuffUnit>();
        }

        void Start()
        {
        }

        void Update()
        {
        }

        /// <summary>
        /// 为buff图标设置数据（png资源名）
        /// </summary>
        /// <param name="buffIconName"></param>
        public void SetData(string buffIconName)
        {
            TextureUtil.SetImageWithPng(_buff_icon, buffIconName, GameUIPath.Battle, null);
        }

        public void Dispose()
        {
        }
    }
}
