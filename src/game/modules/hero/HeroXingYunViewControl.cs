/*
 * Fills the row of HeroXingYunStoneSlotView seats for one hero and keeps track of the selected
 * seat. SetData stores the hero and places each equipped stone in the slot whose SlotPosition
 * equals the stone's pos. It then restarts every slot, rebuilds the summed attribute list and
 * clears the selection. HeroXingYunView reads CurrentSelectedIndex when it equips a stone. On
 * equip events for this hero, the slots are redrawn, and effGongMing replays when the hero's
 * GongMing effect level rises above the level carried in the event.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common.info.data;
using game.data;
using MsgPb;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using utils;

namespace game.modules.hero
{
    public class HeroXingYunViewControl : MonoBehaviour
    {
        public List<HeroXingYunStoneSlotView> mSlots;
        private HeroData mHero;
        /// <summary>
        /// Receives the slot position and its stone, which is null for an empty slot.
        /// </summary>
        public System.Action<int, Itemstone> OnSlotSelected;
        public event Action OnPropertyPanelShow;
        public Assets.Scripts.lib.superList.SuperList PropertyList;
        public GameObject effGongMing;
        public HeroXingYunStoneSlotView CurrentSelectedSlot;

        public int CurrentSelectedIndex
        {
            get
            {
                // Unity's object truth test also treats a destroyed slot as no selection, giving
                // -1.
                return CurrentSelectedSlot ? CurrentSelectedSlot.SlotPosition : -1;
            }
        }

        public Itemstone CurrentSelectedStone
        {
            get
            {
                // Returns the stone of the first slot whose position equals the selected index, or
                // null when no slot matches.
                for (int i = 0; i < mSlots.Count; ++i)
                {
                    if (CurrentSelectedIndex == mSlots[i].SlotPosition)
                        return mSlots[i].Stone;
                }
                return null;
            }
        }

        protected virtual void Awake()
        {
            this.InitAllChildren();
            EventBus.Instance.Add(HeroDataManager.OnStarStoneEquipped, StarStoneEvent);
            EventBus.Instance.Add(HeroDataManager.OnStarStoneEquippedChanged, StarStoneEvent);
            EventBus.Instance.Add(HeroDataManager.OnStarStoneUnequipped, StarStoneEvent);
            if (effGongMing != null)
            {
                effGongMing.SetActive(false);
            }
        }

        protected virtual void OnDestroy()
        {
            EventBus.Instance.Remove(HeroDataManager.OnStarStoneEquipped, StarStoneEvent);
            EventBus.Instance.Remove(HeroDataManager.OnStarStoneEquippedChanged, StarStoneEvent);
            EventBus.Instance.Remove(HeroDataManager.OnStarStoneUnequipped, StarStoneEvent);
        }

        private void StarStoneEvent(SimpleEvent e)
        {
            if (e.data != null && e.data[0] != null)
            {
                var heroData = e.data[0] as HeroData;
                if (heroData == mHero && mHero != null)
                {
                    Refresh();
                    // The level before the change is read from the third event item when there is
                    // one; otherwise it is -1. With -1, any existing effect counts as a rise, for
                    // example level 0 > -1. With a before level of 2, the tips show at level 3 but
                    // not at level 2.
                    int beforeLevel = e.data.Length <= 2 ? -1 : (int)e.data[2];
                    var effect = mHero.GetStarStoneGongMingEffect();
                    if (effect != null && effect.GetLevel() > beforeLevel)
                    {
                        // The coroutine is started only while the object is active in the
                        // hierarchy, because Unity cannot start a coroutine on an inactive object.
                        if (effGongMing != null && this.gameObject.activeInHierarchy)
                        {
                            StartCoroutine(ShowGongmingTips());
                        }
                    }
                }
            }
        }

        private IEnumerator ShowGongmingTips()
        {
            // After a half-second wait, switching off and on restarts the effect object, so it
            // plays again even if it was already showing.
            yield return new WaitForSeconds(0.5f);
            effGongMing.SetActive(false);
            effGongMing.SetActive(true);
        }

        void Start()
        {
            // The list is prepared and hidden at start. CalculateAndDisplayPropertyList
            // initialises it again before filling it.
            if (PropertyList != null)
            {
                PropertyList.Init<HeroXingYunPropertyCell>();
                PropertyList.go.SetActive(false);
            }
        }

        /// <summary>
        /// Steps run in order: the slots are filled from the hero, every slot is restarted, the
        /// totals are rebuilt, and any old selection is dropped.
        /// </summary>
        public void SetData(HeroData heroData)
        {
            this.mHero = heroData;
            this.Refresh();
            PlayEquipAnimationAll();
            CalculateAndDisplayPropertyList();
            CancelSelection();
        }

        public void SlotClicked(HeroXingYunStoneSlotView slotView)
        {
            // The slot is stored before the callback, so handlers that read CurrentSelectedIndex
            // see the new slot.
            CurrentSelectedSlot = slotView;
            if (OnSlotSelected != null)
                OnSlotSelected(slotView.SlotPosition, slotView.Stone);
        }

        public void CancelSelection()
        {
            if (CurrentSelectedSlot != null)
            {
                // The toggle is switched off before the reference is dropped, so the slot shows as
                // unselected.
                CurrentSelectedSlot.isOn = false;
                CurrentSelectedSlot = null;
            }
        }

        /// <summary>
        /// Each slot takes the first stone with a matching pos. A slot with no match, or any slot
        /// when the hero has no stone list, is set to null. With stones at pos 1 and 3 and slots 1
        /// to 4, slots 2 and 4 end up empty.
        /// </summary>
        private void Refresh()
        {
            if (mHero != null)
            {
                List<Itemstone> stones = mHero.XingYunStones;

                for (int i = 0; i < mSlots.Count; ++i)
                {
                    if (stones != null)
                    {
                        bool empty = true;
                        for (int j = 0; j < stones.Count; ++j)
                        {
                            if (mSlots[i].SlotPosition == stones[j].pos)
                            {
                                empty = false;
                                mSlots[i].SetData(stones[j]);
                                break;
                            }
                        }
                        if (empty)
                        {
                            mSlots[i].SetData(null);
                        }
                    }
                    else
                    {
                        mSlots[i].SetData(null);
                    }
                }
            }
        }

        /// <summary>
        /// Switching a slot off and on again replays the slot's own enable-time animation.
        /// </summary>
        public void PlayEquipAnimation(int idx)
        {
            for (int i = 0; i < mSlots.Count; ++i)
            {
                if (mSlots[i].SlotPosition == idx)
                {
                    mSlots[i].gameObject.SetActive(false);
                    mSlots[i].gameObject.SetActive(true);
                }
            }
        }

        private void PlayEquipAnimationAll()
        {
            for (int i = 0; i < mSlots.Count; ++i)
            {
                mSlots[i].gameObject.SetActive(false);
                mSlots[i].gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Greys every slot and blocks clicks; ActiveAllSlots undoes both.
        /// </summary>
        public void DeactivateAllSlots()
        {
            for (int i = 0; i < mSlots.Count; ++i)
            {
                mSlots[i].interactable = false;
                UiUtils.SetGrayMaskNew(mSlots[i].gameObject, true);
            }
        }

        public void ActiveAllSlots()
        {
            for (int i = 0; i < mSlots.Count; ++i)
            {
                mSlots[i].interactable = true;
                UiUtils.SetGrayMaskNew(mSlots[i].gameObject, false);
            }
        }

        public void OnDisable()
        {
            if (effGongMing != null)
            {
                effGongMing.SetActive(false);
            }
        }

        public void Cleanup()
        {
            // Same effect as CancelSelection, but tested with Unity's object truth test.
            if (CurrentSelectedSlot)
            {
                CurrentSelectedSlot.isOn = false;
                CurrentSelectedSlot = null;
            }
        }

        /// <summary>
        /// Adds up attributes by type id. Each stone adds its main value under its StarstoneObj
        /// attribute_type and each sub-prop value under its own type, and the GongMing effect adds
        /// its attribute_data. For example, main values 10 and 15 of type 5 plus a type-5 sub-prop
        /// of 3 give one entry, 5 → 28. The list is rebuilt and left hidden.
        /// </summary>
        public void CalculateAndDisplayPropertyList()
        {
            PropertyList.Init<HeroXingYunPropertyCell>();
            PropertyList.go.SetActive(false);
            Dictionary<int, float> attrs = new Dictionary<int, float>();
            var stones = mHero.XingYunStones;

            //常规属性
            for (int i = 0; i < stones.Count; ++i)
            {
                var stone = stones[i];
                var stoneObj = stone.GetStarStoneObj();
                float mainValue = stone.MainPropValue();//main_attribute
                if (attrs.ContainsKey(stoneObj.attribute_type))
                    attrs[stoneObj.attribute_type] += mainValue;
                else
                    attrs[stoneObj.attribute_type] = mainValue;

                for (int j = 0; j < stone.props.Count; ++j)
                {
                    var prop = stone.props[j];
                    var subPropObj = prop.GetStarStoneBObj();
                    float subValue = prop.SubPropValue();
                    if (attrs.ContainsKey(subPropObj.type))
                        attrs[subPropObj.type] += subValue;
                    else
                        attrs[subPropObj.type] = subValue;
                }
            }

            //新星魂属性
            var gongming = mHero.GetStarStoneGongMingEffect();
            if (gongming != null)
            {
                if (attrs.ContainsKey(gongming.attribute_type))
                    attrs[gongming.attribute_type] += gongming.attribute_data;
                else
                    attrs[gongming.attribute_type] = gongming.attribute_data;
            }
            var propCellList = new List<PropertyCellObj>();
            foreach (var item in attrs)
            {
                propCellList.Add(new PropertyCellObj() { ID = item.Key, Val = item.Value });
            }
            // Sorts the entries by ascending ID, so the order does not depend on the dictionary's
            // order.
            propCellList.Sort((p1, p2) => p1.ID - p2.ID);
            PropertyList.SetData(propCellList);
        }
    }
}
