/*
 * A Toggle that stands for one star-stone seat on a hero. SetData stores the equipped stone, or
 * null, and Refresh draws it. A filled seat shows the icon, level and main attribute name. An
 * empty seat shows a lock image only when UserManager reports UnlockID as still locked. A click on
 * a locked seat raises an alert built from the seat's table row, and the toggle stays as it is.
 * Selection changes go out through OnSlotClicked and OnSlotUnselected.
 */
using System;
using game.common.info.data;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using game.common;
using utils;
using jalvonia.game.common.manager;

namespace game.modules.hero
{
    public class HeroXingYunStoneSlotView : Toggle
    {
        [Serializable]
        public class SlotEvent : UnityEvent<HeroXingYunStoneSlotView>
        {
        }

        /// <summary>
        /// Set only through SetData; null means the seat is empty.
        /// </summary>
        public Itemstone Stone { get; private set; }
        public GameObject ImgHoleIcon;
        public GameObject ImgHolelocked;
        public Text txtLevel;
        public Text MainAttrName;
        public GameObject levelFrame;
        public GameObject Eff;
        public EFuncUnlockType UnlockID;
        /// <summary>
        /// Serves both as the key of the seat's StarstoneSeatObj row and as the value matched
        /// against Itemstone.pos when stones are placed.
        /// </summary>
        public int SlotPosition;
        public SlotEvent OnSlotClicked;
        public SlotEvent OnSlotUnselected;
        public void SetData(Itemstone stone)
        {
            Stone = stone;
            Refresh();
        }

        /// <summary>
        /// True only if the stone's type appears in the seat's limit_type list; a missing seat or
        /// stone row gives false. With limit_type {1, 3}, a stone of type 3 passes and one of type
        /// 2 does not.
        /// </summary>
        public bool CanInlay(int stoneID)
        {
            var slot = StaticData.GetData<StarstoneSeatObj>(SlotPosition);
            if (slot == null)
                return false;

            var e = StaticData.GetData<StarstoneObj>(stoneID);
            if (e == null)
                return false;

            bool ok = false;
            for (int i = 0; i < slot.limit_type.Length; i++)
            {
                var limitType = slot.limit_type[i];
                if (limitType == e.type)
                {
                    ok = true;
                    break;
                }
            }

            return ok;
        }

        public void Refresh()
        {
            if (Stone != null)
            {
                ImgHolelocked.SetActive(false);
                ImgHoleIcon.SetActive(true);
                var stoneObj = Stone.GetStarStoneObj();
                txtLevel.gameObject.SetActive(true);
                txtLevel.text = Stone.level.ToString();
                var itemObj = Stone.GetItemObj();
                // The callback turns the icon on again once the image has been set.
                TextureUtil.SetImageWithPng(ImgHoleIcon, itemObj.item_icon, GameUIPath.GoodsIcon, () => ImgHoleIcon.SetActive(true));
                MainAttrName.text = Stone.PropName();

                if (levelFrame != null)
                {
                    levelFrame.SetActive(true);
                }
            }
            else
            {

                // An unlocked empty seat shows neither the lock nor the icon.
                bool unlocked = Unlocked();

                ImgHolelocked.SetActive(!unlocked);
                ImgHoleIcon.SetActive(false);
                txtLevel.gameObject.SetActive(false);
                MainAttrName.text = string.Empty;
                if (levelFrame != null)
                {
                    levelFrame.SetActive(false);
                }
            }
        }
        public bool Unlocked()
        {
            bool unlocked = UserManager.Instance.CheckFuncUnlock(UnlockID);
            return unlocked;
        }
        public string LockAlert()
        {
            StarstoneSeatObj starSeat = StaticData.GetData<StarstoneSeatObj>(SlotPosition);
            // Takes the piece after the first '%' in the seat's condition text and puts it into
            // the starstone_tips_08 text. The condition must therefore contain at least one '%'.
            return TextCsv.Load("starstone_tips_08", starSeat.condition.Split('%')[1]);
        }

        /// <summary>
        /// The highlight effect follows the state. Selecting plays the button sound and raises
        /// OnSlotClicked; deselecting raises only OnSlotUnselected.
        /// </summary>
        public void OnSelect(bool selected)
        {
            Eff.SetActive(selected);
            if (selected)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                if (OnSlotClicked != null)
                {
                    OnSlotClicked.Invoke(this);
                }
            }
            else
            {
                if (OnSlotUnselected != null)
                {
                    OnSlotUnselected.Invoke(this);
                }
            }
        }

        public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
        {
            // The base click handler is skipped for a locked seat, so the toggle state does not
            // change.
            if (!Unlocked())
            {
                AlertPup.Instance().Alert(LockAlert());
                return;
            }
            base.OnPointerClick(eventData);
        }
    }
}
