/*
 * Shows one stone slot's progress toward an effect: the stone's name, its icon, and its star count
 * against the effect's first condition, as text and as a slider. A lock overlay shows while the
 * slot's unlock function is still locked. SetData stores the stone and the effect and redraws at
 * once.
 */
using UnityEngine;

using utils;
using UnityEngine.UI;
using game.common;



namespace game.modules.hero
{
    public class HeroXingYunGongMingStone : MonoBehaviour
    {
        public int SlotPositon;
        public EFuncUnlockType UnlockID;
        [UIChild("Text_name")]
        public Text Name;
        [UIChild("Text_num")]
        public Text Number;
        [UIChild("Image_icon")]
        public GameObject Icon;
        [UIChild("Image_fill")]
        public Slider NumberSlider;
        [UIChild("Image_Lock")]
        public GameObject Lock;

        private MsgPb.Itemstone mStone;
        private StarstoneFataObj mEffect;
        // Use this for initialization
        void Awake()
        {
            this.InitAllChildren();
        }

        /// <summary>
        /// effect must be non-null with at least one condition even when stone is null, because
        /// both branches of Refresh read condition[0].
        /// </summary>
        public void SetData(MsgPb.Itemstone stone, StarstoneFataObj effect)
        {
            mStone = stone;
            mEffect = effect;
            Refresh();
        }

        void Refresh()
        {
            bool available = jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(UnlockID);
            // The lock state is set whether or not a stone is present.
            Lock.SetActive(!available);
            if (mStone != null)
            {
                Name.text = mStone.GetDisplayName();
                ItemObj stoneData = mStone.GetItemObj();
                StarstoneObj starStone = mStone.GetStarStoneObj();
                TextureUtil.SetImageWithPng(Icon, stoneData.item_icon, GameUIPath.GoodsIcon, () =>
                 {
                     // Checked again because the icon may finish loading after a later SetData has
                     // cleared the stone, and then it stays hidden.
                     if (mStone != null)
                     {
                         Icon.gameObject.SetActive(true);
                     }
                 });
                Number.text = string.Format("{0}/{1}", starStone.star, mEffect.condition[0]);
                // Example: 3 stars against a condition of 5 shows "3/5" and fills the slider to
                // 0.6.
                float fillVal = (float)starStone.star / (float)mEffect.condition[0];
                NumberSlider.value = fillVal;
            }
            else
            {
                Name.text = string.Empty;
                // An empty slot still shows the target, for example "0/5", with an empty slider
                // and no icon.
                Number.text = string.Format("{0}/{1}", 0, mEffect.condition[0]);
                NumberSlider.value = 0;
                Icon.SetActive(false);
            }
        }
    }
}
