/*
 * Two card variants built on HeroXingYunStoneProperty. The bag card reloads its stone from
 * BagManager by uid whenever BAG_STAR_STONE_CHANGE fires. It also picks its equip or exchange
 * button from the hero slot that was last reported selected. The equipped card takes the new
 * Itemstone from OnStarStoneEquippedChanged when the uid matches its own. Each card registers its
 * listener in Awake and removes it in OnDestroy, so the bus holds no handler of a destroyed card.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common.info.data;
using MsgPb;
using UnityEngine;

namespace game.modules.hero
{
    public class HeroXingYunStonePropertyBagItem : HeroXingYunStoneProperty
    {
        public StoneEvent OnEquipClicked;
        public GameObject BtnEquip;
        public GameObject BtnExchange;
        /// <summary>
        /// The hero slot last passed to OnEquippedSlotSelected, or null; only UpdateButton reads
        /// it.
        /// </summary>
        private HeroXingYunStoneSlotView _selectedSlot;

        protected override void Awake()
        {
            base.Awake();
            EventBus.Instance.Add("BAG_STAR_STONE_CHANGE", OnBagChange);           
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove("BAG_STAR_STONE_CHANGE", OnBagChange);
        }

        private void OnBagChange(SimpleEvent e)
        {
            if (mStone != null)
            {
                // The stone is looked up again by uid, so the card shows the bag's current object
                // after a change. If the uid is no longer in the bag, the card keeps its old data.
                ItemData d = BagManager.Instance.GetItemDataByUid(mStone.uid);
                if (d != null)
                {
                    ItemStarStoneData itemStarStoneData = d as ItemStarStoneData;
                    mStone = itemStarStoneData.ItemStone;
                    Refresh();
                }
            }
        }

        public void OnEquip()
        {
            if (OnEquipClicked != null && mStone != null)
            {
                OnEquipClicked.Invoke(mStone);
            }
        }
        /// <summary>
        /// The buttons are updated after the base has stored the stone. For a null stone the base
        /// hides the card, and UpdateButton returns at once.
        /// </summary>
        public override void SetData(Itemstone stone)
        {
            base.SetData(stone);
            UpdateButton();
        }

        /// <summary>
        /// Shows at most one button. With no slot selected, or a slot the stone cannot sit in, both
        /// buttons are hidden. A fitting empty slot shows Equip, and a fitting occupied slot shows
        /// Exchange.
        /// </summary>
        private void UpdateButton()
        {
            if (mStone == null)
                return;
            if (_selectedSlot != null)
            {
                if (mStone.CanEquipOnSlot(_selectedSlot.SlotPosition))
                {
                    BtnExchange.SetActive(_selectedSlot.Stone != null);
                    BtnEquip.SetActive(_selectedSlot.Stone == null);
                }
                else
                {
                    BtnExchange.SetActive(false);
                    BtnEquip.SetActive(false);
                }
            }
            else
            {
                BtnExchange.SetActive(false);
                BtnEquip.SetActive(false);
            }
        }


        public void OnEquippedSlotSelected(HeroXingYunStoneSlotView slot)
        {
            _selectedSlot = slot;
            UpdateButton();
        }

        public void OnEquippedSlotUnselected(HeroXingYunStoneSlotView slot)
        {
            // Clears only when the slot being unselected is the one held. A late unselect of an
            // older slot therefore does not drop a newer selection.
            if (_selectedSlot == slot)
            {
                _selectedSlot = null;
            }
            UpdateButton();
        }
    }

    public class HeroXingYunStonePropertyEquippedItem : HeroXingYunStoneProperty
    {
        public StoneEvent OnUnequipClicked;
        protected override void Awake()
        {
            base.Awake();
            EventBus.Instance.Add(HeroDataManager.OnStarStoneEquippedChanged, OnEquipChange);
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove(HeroDataManager.OnStarStoneEquippedChanged, OnEquipChange);
        }

        

        private void OnEquipChange(SimpleEvent e)
        {
            if (mStone != null)
            {
                // The second event item is expected to be the changed stone. The card only takes
                // it over when its uid equals the shown one.
                var stone = e.data[1] as Itemstone;
                if (mStone.uid == stone.uid)
                {
                    mStone = stone;
                    Refresh();    
                }
            }
        }
        public void OnUnequip()
        {
            if (OnUnequipClicked != null && mStone != null)
            {
                OnUnequipClicked.Invoke(mStone);
            }
        }

        /// <summary>
        /// Shows the slot's stone; an empty slot passes null, which hides the card through the base
        /// SetData.
        /// </summary>
        public void SetData(HeroXingYunStoneSlotView slot)
        {
            this.SetData(slot.Stone);
        }
    }
}
