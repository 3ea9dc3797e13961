/*
 * Shows one clickable head icon. Setup stores the data and loads its png into the child image. A
 * click component added in Awake forwards the stored IconData through OnItemClicked. When
 * NeedGrayMask is set in the inspector, Awake also applies the gray mask material and level.
 */
using game.modules.share;
using utils;

using UnityEngine;
using UnityEngine.UI;


namespace game.modules.gamemain.settingsinfo.userinfo
{
    public class WidgetHeadIcon : MonoBehaviour
    {
        [UIChild("Image_hero_head")]
        private GameObject m_imgIcon;

        [SerializeField]
        [Header("是否需要灰态")]
        private bool NeedGrayMask;

        public event DOnItemClicked OnItemClicked;

        public UIHeadIconData IconData { get; set; }

        private void Awake()
        {
            this.InitAllChildren();
			gameObject.AddComponent<PointerClickComponent> ().OnClick = OnSelfClickedCallback;
            if (NeedGrayMask)
            {
                UiUtils.SetGaryMaskMaterial(this.gameObject, false);
                UiUtils.SetGaryMask(this.gameObject, 1);
            }
        }

        private void OnSelfClickedCallback(GameObject obj)
        {
            if (this.OnItemClicked != null)
            {
                // Passes the data from the most recent Setup, or null if Setup was never called.
                this.OnItemClicked(this.IconData);
            }
        }

        public void Setup(UIHeadIconData data)
        {
            this.IconData = data;

            TextureUtil.SetImageWithPng(m_imgIcon, data.IconName, GameUIPath.GoodsIcon);
        }

        public delegate void DOnItemClicked(UIHeadIconData data);
    }
}
