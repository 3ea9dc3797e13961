/*
 * Lists the player's star stones from the stone bag, filters them by shape and sorts them by a
 * dropdown choice, and works in two modes. In enhance mode a click picks one stone and raises the
 * selected or unselected UnityEvent. In decompose mode clicks toggle stones in DecomposeList, and
 * each change to that list is broadcast on the event bus, summed into an experience total and
 * shown through the decompose button's grey mask. Refresh is the one path that rebuilds the view:
 * GetAllStones, Filter, Sort, then displayCache and ItemList get the same list, so row indices
 * match displayCache indices. OnDecompose sends the listed uids to the server and shows the
 * rewards when the reply succeeds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;
using game.common.manager;
using utils;

namespace game.modules.hero
{
    public class HeroXingYunBagControl : MonoBehaviour
    {
        /// <summary>
        /// Item id put into the reward list together with the returned experience amount, so the
        /// acquire-goods panel shows that experience as an item.
        /// </summary>
        public const int StoneExpID = 5260001;

        /// <summary>
        /// Event name dispatched by OnDecomposeListChanged; its data array holds the live
        /// DecomposeList itself, not a copy.
        /// </summary>
        public static readonly string EvtOnDecomposeListChanged =
            "EvtXingYunBagControl_OnDecomposeListChanged";

        public Dropdown BagSelectDropdown;
        public Dropdown OrderDropdown;
        public Assets.Scripts.lib.superList.SuperList ItemList;
        public Text Text_khd_num;
        public GameObject btn_decompose;
        public GameObject btn_decompose_1;
        public GameObject panel_decompose;
        public GameObject btn_acquireStone;

        public StoneEvent OnBagStoneSelected;
        public StoneEvent OnBagStoneUnselected;

        /// <summary>
        /// Set in Start. Refresh returns early until then, because Unity calls OnEnable before
        /// Start on first activation and ItemList is only initialised in Start.
        /// </summary>
        private bool Started;
        /// <summary>
        /// Zero means no shape filter; any other value is matched against each stone's shape_type
        /// in Filter.
        /// </summary>
        private int CurrentCategory = 0;
        /// <summary>
        /// Dropdown index plus one, so index 0 maps to XingJi (1) and index 3 maps to RushouShunXu
        /// (4).
        /// </summary>
        private SortType SortID;
        /// <summary>
        /// The ItemStarStoneData picked in enhance mode, or null; decompose mode tracks its picks
        /// in DecomposeList instead.
        /// </summary>
        private object selectedItem = null;

        /// <summary>
        /// The list last given to ItemList, in display order; SelectStoneByID and OnSelectChanged
        /// rely on its indices and contents matching the shown rows.
        /// </summary>
        private List<ItemStarStoneData> displayCache = new List<ItemStarStoneData>();

        /// <summary>
        /// Stones marked for decomposition, in the order they were picked; the ForDecompose sorts
        /// put its members first.
        /// </summary>
        public List<MsgPb.Itemstone> DecomposeList { get; private set; }

        /// <summary>
        /// Creates DecomposeList before anything can touch it, fills both dropdowns from static
        /// tables, routes cell clicks to BagItemSelectedHandler and reloads on bag changes.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            DecomposeList = new List<MsgPb.Itemstone>();
            InitSortList();
            InitSelectedList();
            ItemList.CellClickCellHandle = BagItemSelectedHandler;

            EventBus.Instance.Add("BAG_ITEM_CHANGE", OnBag);
            EventBus.Instance.Add("BAG_STAR_STONE_ADD", OnBag);
        }

        private void Start()
        {
            Started = true;
            SortID = (SortType)(OrderDropdown.value + 1);
            ItemList.Init<HeroXingYunBagCell>();
            Refresh();
        }

        private void OnEnable()
        {
            Refresh();
        }

        /// <summary>
        /// After a bag change the list is rebuilt, then the enhance selection is looked up again by
        /// uid, since its row may have moved or vanished.
        /// </summary>
        private void OnBag(SimpleEvent e)
        {
            Refresh();
            SelectDefaultStone();
        }

        /// <summary>
        /// Values start at 1 so that dropdown index + 1 lands on a member.
        /// </summary>
        [Serializable]
        public enum SortType
        {
            XingJi = 1,
            DengJi,
            LeiXing,
            RushouShunXu
        }
        
        [Serializable]
        public enum SelectionType
        {
            ForEnhance,
            ForDecompose
        }

        /// <summary>
        /// Set through SetEquipState or SetDecomposeState; it decides both the click behaviour and
        /// which set of sort orders Sort uses.
        /// </summary>
        private SelectionType _selectType = SelectionType.ForEnhance;

        /// <summary>
        /// Clears only the highlighted row before reordering, so in decompose mode the stones in
        /// DecomposeList stay picked under the new order.
        /// </summary>
        public void OnSortChanged(int idx)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            CancelCurrentSelection();
            SortID = (SortType)(idx + 1);
            Refresh();
        }

        /// <summary>
        /// Bulk pick for decompose mode: option idx reads the StarstoneBatchObj row with key idx +
        /// 1 and adds each unlocked displayed stone whose star equals that row's num. Option 0 does
        /// nothing. Example: idx 2 reads row 3, and if its num is 4, every unlocked four-star stone
        /// in displayCache joins DecomposeList through SelectDecomposeStone, so none is added
        /// twice.
        /// </summary>
        public void OnSelectChanged(int idx)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            if (_selectType != SelectionType.ForDecompose)
            {
                return;
            }

            if (idx == 0)
            {
                return;
            }

            StarstoneBatchObj starstoneBatchObj = StaticData.GetData<StarstoneBatchObj>(idx + 1);
            for (var i = 0; i < displayCache.Count; i++)
            {
                var item = displayCache[i];
                var stone = item.ItemStone;
                StarstoneObj starstoneObj = stone.GetStarStoneObj();
                if (starstoneObj.star != starstoneBatchObj.num)
                {
                    continue;
                }

                if (item.Locked)
                {
                    continue;
                }

                SelectDecomposeStone(stone);
            }
            // Putting the dropdown back on option 0 lets the same batch option be chosen again,
            // since a Dropdown only reports a change of value; option 0 returns early above.
            BagSelectDropdown.value = 0;
            Refresh();
        }
        
        /// <summary>
        /// One option per StarstoneFilterObj row, in table order, so option index + 1 becomes
        /// SortID.
        /// </summary>
        private void InitSortList()
        {
            OrderDropdown.ClearOptions();
            var list = StaticData.GetList<StarstoneFilterObj>();
            List<Dropdown.OptionData> dataList = new List<Dropdown.OptionData>();
            for (var i = 0; i < list.Count; i++)
            {
                var obj = list[i];
                var text = TextCsv.Load(obj.text);
                Dropdown.OptionData dataData = new Dropdown.OptionData();
                dataData.text = text;
                dataList.Add(dataData);
            }

            OrderDropdown.AddOptions(dataList);
            OrderDropdown.RefreshShownValue();
        }
        
        /// <summary>
        /// One option per StarstoneBatchObj row; OnSelectChanged maps option index idx to row key
        /// idx + 1.
        /// </summary>
        private void InitSelectedList()
        {
            BagSelectDropdown.ClearOptions();
            List<StarstoneBatchObj> list = StaticData.GetList<StarstoneBatchObj>();
            List<Dropdown.OptionData> dataList = new List<Dropdown.OptionData>();
            for (var i = 0; i < list.Count; i++)
            {
                var obj = list[i];
                var text = TextCsv.Load(obj.text);
                Dropdown.OptionData dataData = new Dropdown.OptionData();
                dataData.text = text;
                dataList.Add(dataData);
            }

            BagSelectDropdown.AddOptions(dataList);
            BagSelectDropdown.RefreshShownValue();
        }

        private void Refresh()
        {
            if (!Started)
            {
                return;
            }

            var allStones = GetAllStones();
            allStones = Filter(allStones);
            Sort(allStones);
            displayCache = allStones;
            ItemList.SetData(allStones);
        }

        /// <summary>
        /// FindAll returns a new list; with category 0 the input list is returned unchanged.
        /// </summary>
        private List<ItemStarStoneData> Filter(List<ItemStarStoneData> stones)
        {
            if (CurrentCategory != 0)
            {
                stones = stones.FindAll(delegate(ItemStarStoneData stone)
                {
                    StarstoneObj starstoneObj = stone.ItemStone.GetStarStoneObj();
                    return starstoneObj.shape_type == CurrentCategory;
                });
            }

            return stones;
        }

        /// <summary>
        /// Sorts in place. Enhance orders are descending on their main keys. Decompose orders put
        /// DecomposeList members first and then use the same keys ascending, so the lowest stones
        /// sit near the top. Ties in every branch end with new stones first, then uid descending.
        /// </summary>
        private void Sort(List<ItemStarStoneData> stones)
        {
            List<ItemStarStoneData> list = stones;
            if (_selectType == SelectionType.ForEnhance)
            {
                switch (SortID)
                {
                    case SortType.XingJi:
                        // Star, then level, then type, all highest first. Example: star 3 against
                        // star 5 returns 5 - 3 = 2, so the three-star stone goes after the
                        // five-star one.
                        list.Sort((s1, s2) =>
                        {
                            StarstoneObj ss1 = s1.ItemStone.GetStarStoneObj();
                            StarstoneObj s22 = s2.ItemStone.GetStarStoneObj();
                            if (s22.star != ss1.star)
                            {
                                return s22.star - ss1.star;
                            }

                            if (s1.Level != s2.Level)
                            {
                                return s2.Level - s1.Level;
                            }

                            if (s22.type != ss1.type)
                            {
                                return s22.type - ss1.type;
                            }
                            
                            if (s1.ItemStone.new_flag != s2.ItemStone.new_flag)
                            {
                                // A stone with new_flag set sorts before one without it.
                                return s1.ItemStone.new_flag ? -1 : 1;
                            }
                            
                            // The uids are compared directly, so the newest uid comes first.
                            return s2.uid.CompareTo(s1.uid);
                        });
                        break;
                    case SortType.DengJi:
                        // Same keys as XingJi, but level leads, then star, then type.
                        list.Sort((s1, s2) =>
                        {
                            StarstoneObj ss1 = s1.ItemStone.GetStarStoneObj();
                            StarstoneObj s22 = s2.ItemStone.GetStarStoneObj();
                            if (s1.Level != s2.Level)
                            {
                                return s2.Level - s1.Level;
                            }

                            if (s22.star != ss1.star)
                            {
                                return s22.star - ss1.star;
                            }

                            if (s22.type != ss1.type)
                            {
                                return s22.type - ss1.type;
                            }
                            
                            if (s1.ItemStone.new_flag != s2.ItemStone.new_flag)
                            {
                                return s1.ItemStone.new_flag ? -1 : 1;
                            }
                            
                            return s2.uid.CompareTo(s1.uid);
                        });
                        break;
                    case SortType.LeiXing:
                        // Type leads, then star, then level, all descending.
                        list.Sort((s1, s2) =>
                        {
                            StarstoneObj ss1 = s1.ItemStone.GetStarStoneObj();
                            StarstoneObj ss2 = s2.ItemStone.GetStarStoneObj();
                            if (ss2.type != ss1.type)
                            {
                                return ss2.type - ss1.type;
                            }

                            if (ss2.star != ss1.star)
                            {
                                return ss2.star - ss1.star;
                            }

                            if (s1.Level != s2.Level)
                            {
                                return s2.Level - s1.Level;
                            }
                            
                            if (s1.ItemStone.new_flag != s2.ItemStone.new_flag)
                            {
                                return s1.ItemStone.new_flag ? -1 : 1;
                            }
                            
                            return s2.uid.CompareTo(s1.uid);
                        });
                        break;
                    case SortType.RushouShunXu:
                        // Only uid is compared, descending.
                        list.Sort((s1, s2) => { return s2.uid.CompareTo(s1.uid); });
                        break;
                }
            }
            else if (_selectType == SelectionType.ForDecompose)
            {
                switch (SortID)
                {
                    case SortType.XingJi:
                        list.Sort((s1, s2) =>
                        {
                            // Picked stones sort above unpicked ones, whatever the other keys are.
                            if (DecomposeList.Contains(s1.ItemStone) != DecomposeList.Contains(s2.ItemStone))
                            {
                                return DecomposeList.Contains(s1.ItemStone) ? -1 : 1;
                            }

                            StarstoneObj ss1 = s1.ItemStone.GetStarStoneObj();
                            StarstoneObj s22 = s2.ItemStone.GetStarStoneObj();
                            if (s22.star != ss1.star)
                            {
                                // Ascending here: star 3 against star 5 returns 3 - 5 = -2, so the
                                // three-star stone comes first.
                                return ss1.star - s22.star;
                            }

                            if (s1.Level != s2.Level)
                            {
                                return s1.Level - s2.Level;
                            }

                            if (s22.type != ss1.type)
                            {
                                return ss1.type - s22.type;
                            }

                            if (s1.ItemStone.new_flag != s2.ItemStone.new_flag)
                            {
                                return s1.ItemStone.new_flag ? -1 : 1;
                            }

                            return s2.uid.CompareTo(s1.uid);
                        });
                        break;
                    case SortType.DengJi:
                        list.Sort((s1, s2) =>
                        {
                            if (DecomposeList.Contains(s1.ItemStone) != DecomposeList.Contains(s2.ItemStone))
                            {
                                return DecomposeList.Contains(s1.ItemStone) ? -1 : 1;
                            }

                            StarstoneObj ss1 = s1.ItemStone.GetStarStoneObj();
                            StarstoneObj s22 = s2.ItemStone.GetStarStoneObj();
                            if (s1.Level != s2.Level)
                            {
                                return s1.Level - s2.Level;
                            }

                            if (s22.star != ss1.star)
                            {
                                return ss1.star - s22.star;
                            }

                            if (s22.type != ss1.type)
                            {
                                return ss1.type - s22.type;
                            }

                            if (s1.ItemStone.new_flag != s2.ItemStone.new_flag)
                            {
                                return s1.ItemStone.new_flag ? -1 : 1;
                            }

                            return s2.uid.CompareTo(s1.uid);
                        });
                        break;
                    case SortType.LeiXing:
                        list.Sort((s1, s2) =>
                        {
                            if (DecomposeList.Contains(s1.ItemStone) != DecomposeList.Contains(s2.ItemStone))
                            {
                                return DecomposeList.Contains(s1.ItemStone) ? -1 : 1;
                            }

                            StarstoneObj ss1 = s1.ItemStone.GetStarStoneObj();
                            StarstoneObj ss2 = s2.ItemStone.GetStarStoneObj();
                            if (ss2.type != ss1.type)
                            {
                                return ss1.type - ss2.type;
                            }

                            if (ss2.star != ss1.star)
                            {
                                return ss1.star - ss2.star;
                            }

                            if (s1.Level != s2.Level)
                            {
                                return s1.Level - s2.Level;
                            }

                            if (s1.ItemStone.new_flag != s2.ItemStone.new_flag)
                            {
                                return s1.ItemStone.new_flag ? -1 : 1;
                            }

                            return s2.uid.CompareTo(s1.uid);
                        });
                        break;
                    case SortType.RushouShunXu:
                        list.Sort((s1, s2) =>
                        {
                            if (DecomposeList.Contains(s1.ItemStone) != DecomposeList.Contains(s2.ItemStone))
                            {
                                return DecomposeList.Contains(s1.ItemStone) ? -1 : 1;
                            }

                            return s2.uid.CompareTo(s1.uid);
                        });
                        break;
                }
            }
        }

        /// <summary>
        /// Reads every item of the stone bag and casts each one to ItemStarStoneData; the result is
        /// a new list, so Filter and Sort do not reorder the bag manager's own list.
        /// </summary>
        private List<ItemStarStoneData> GetAllStones()
        {
            List<ItemData> itemDataList = BagManager.Instance.GetItemListByBagType(
                                              BagManager.Instance.StonePackID);
            List<ItemStarStoneData> list = new List<ItemStarStoneData>(itemDataList.Count);
            for (int i = 0; i < itemDataList.Count; i++)
            {
                var item = itemDataList[i];
                var itemData = item as ItemStarStoneData;
                list.Add(itemData);
            }

            return list;
        }

        /// <summary>
        /// The argument is the clicked cell; its contained object is the row's ItemStarStoneData,
        /// or null for an empty cell.
        /// </summary>
        private void BagItemSelectedHandler(object obj)
        {
            Assets.Scripts.lib.superList.SuperListCell slot =
                obj as Assets.Scripts.lib.superList.SuperListCell;
            obj = slot.GetContainedObject();

            if (_selectType == SelectionType.ForEnhance)
            {
                // Enhance mode toggles: clicking the selected stone again, or an empty cell,
                // cancels the selection; the close sound plays only for the repeat click.
                if (selectedItem == obj || (obj == null))
                {
                    if (selectedItem == obj)
                    {
                        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                    }

                    CancelSelection();
                }
                else
                {
                    SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                    // A different stone simply replaces the old one; no unselected event is raised
                    // for the previous stone on this path.
                    selectedItem = obj;
                    MsgPb.Itemstone data = (obj as ItemStarStoneData).ItemStone;
                    if (OnBagStoneSelected != null)
                    {
                        OnBagStoneSelected.Invoke(data);
                    }
                }
            }
            else if (_selectType == SelectionType.ForDecompose && obj != null)
            {
                // Decompose mode toggles the stone's membership in DecomposeList; clicks on empty
                // cells are ignored.
                MsgPb.Itemstone data = (obj as ItemStarStoneData).ItemStone;
                if (!DecomposeList.Contains(data))
                {
                    SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                    DecomposeList.Add(data);
                    OnDecomposeListChanged();
                }
                else
                {
                    SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                    DecomposeList.Remove(data);
                    OnDecomposeListChanged();
                }
            }
        }

        /// <summary>
        /// Add-only counterpart to the click toggle, used by bulk picking, so a stone already in
        /// the list is left alone and raises no change.
        /// </summary>
        private void SelectDecomposeStone(MsgPb.Itemstone stone)
        {
            if (!DecomposeList.Contains(stone))
            {
                DecomposeList.Add(stone);
                OnDecomposeListChanged();
            }
        }

        /// <summary>
        /// Every change to DecomposeList goes through here: it dispatches the list, sums
        /// GetDecomposeExp over it into Text_khd_num, and sets the grey mask on btn_decompose to 1
        /// when the list is empty or 0 otherwise. Example: stones worth 30 and 50 show "80".
        /// </summary>
        private void OnDecomposeListChanged()
        {
            SimpleEvent e = new SimpleEvent(EvtOnDecomposeListChanged);
            e.data = new object[] { DecomposeList };
            EventBus.Instance.Dispatch(e);
            int exp = 0;
            var list = DecomposeList;
            foreach (var i in list)
            {
                exp += i.GetDecomposeExp();
            }

            Text_khd_num.text = exp.ToString();
            if (list.Count == 0)
            {
                UiUtils.SetGaryMask(btn_decompose, 1);
            }
            else
            {
                UiUtils.SetGaryMask(btn_decompose, 0);
            }
        }

        /// <summary>
        /// Sends the uids of all listed stones in one request; an empty list shows a tip instead.
        /// </summary>
        public void OnDecompose()
        {
            SoundPlay.Instance.PlayEffectByID(139);
            var list = DecomposeList;
            if (list == null || list.Count <= 0)
            {
                AlertPup.Instance().AlertOfTextID("starstone_tips_39");
                return;
            }

            MsgPb.reqDecStone req = new MsgPb.reqDecStone();
            for (var i = 0; i < list.Count; i++)
            {
                var p = list[i];
                req.uid.Add(p.uid);
            }

            // list is the same object as DecomposeList, so the callback sees its contents at reply
            // time.
            this.MonoCallRemote<MsgPb.reqDecStone, MsgPb.retDecStone>(
                Command.REQ_STONE_DECOMP, req, Command.RET_STONE_DECOMP,
                delegate(MsgPb.retDecStone ret)
                {
                    if (ret.retcode == 0)
                    {
                        // Statistics are reported before CancelSelection, because in decompose
                        // mode that call clears this same list.
                        for (var i = 0; i < list.Count; i++)
                        {
                            var p = list[i];
                            game.modules.phpcount.PhpCountManager.Instance
                                .StoneBreak(p.itemid, p.level, p.GetDecomposeExp());
                        }

                        CancelSelection();

                        List<ItemData> itemDataList = new List<ItemData>();
                        // Experience is always shown; a second item is added only when the reply
                        // names one.
                        itemDataList.Add(new ItemData(StoneExpID, ret.exp));
                        if (ret.item_id != 0)
                        {
                            itemDataList.Add(new ItemData(ret.item_id, ret.item_num));
                        }

                        UIAcquireGoodsModel aurora = new UIAcquireGoodsModel();
                        aurora.itemList = itemDataList;
                        aurora.dataType = DataType.ITEM;
                        DOAUIPanelManager.Instance.OpenPanel(
                                            ModuleVoAssemble.acquireGoods, aurora);
                    }
                });
        }

        /// <summary>
        /// Finds the enhance selection again after a refresh; nothing happens when no stone is
        /// selected.
        /// </summary>
        private void SelectDefaultStone()
        {
            if (selectedItem != null)
            {
                SelectStoneByID((selectedItem as ItemStarStoneData).ItemStone.uid);
            }
        }

        /// <summary>
        /// Scrolls to and highlights the row whose stone has this uid; if the stone is no longer
        /// displayed, the selection is cancelled instead.
        /// </summary>
        private void SelectStoneByID(ulong uid)
        {
            for (int i = 0; i < displayCache.Count; i++)
            {
                var item = displayCache[i];
                if (item.uid == uid)
                {
                    selectedItem = null;
                    ItemList.DisplayIndex(i);
                    ItemList.SetSelectedIndex(i);
                    return;
                }
            }

            CancelSelection();
        }

        /// <summary>
        /// Empties both kinds of selection and pushes the empty list out, which resets the shown
        /// experience to 0 and greys the decompose button.
        /// </summary>
        public void Cleanup()
        {
            selectedItem = null;
            DecomposeList.Clear();
            OnDecomposeListChanged();
        }

        /// <summary>
        /// Acts on the current mode. Enhance clears the highlight and raises OnBagStoneUnselected
        /// with the stone that was selected, if there was one. Decompose empties DecomposeList and
        /// pushes the change.
        /// </summary>
        public void CancelSelection()
        {
            if (_selectType == SelectionType.ForEnhance)
            {
                // Kept before clearing, so the unselected event can still name the stone.
                object lastSelectedItem = selectedItem;
                ItemList.SetSelectedIndex(-1);
                selectedItem = null;
                if (lastSelectedItem != null)
                {
                    MsgPb.Itemstone data = (lastSelectedItem as ItemStarStoneData).ItemStone;
                    if (OnBagStoneUnselected != null)
                    {
                        OnBagStoneUnselected.Invoke(data);
                    }
                }
            }
            else if (_selectType == SelectionType.ForDecompose)
            {
                DecomposeList.Clear();
                OnDecomposeListChanged();
                ItemList.SetSelectedIndex(-1);
                selectedItem = null;
            }
        }

        /// <summary>
        /// Like CancelSelection, but in decompose mode DecomposeList is kept and only the highlight
        /// is removed.
        /// </summary>
        public void CancelCurrentSelection()
        {
            if (_selectType == SelectionType.ForEnhance)
            {
                CancelSelection();
            }
            else if (_selectType == SelectionType.ForDecompose)
            {
                ItemList.SetSelectedIndex(-1);
                selectedItem = null;
            }
        }

        /// <summary>
        /// Cancels any earlier selection, whatever the slot.
        /// </summary>
        public void SetSelectedSlot(int slot)
        {
            CancelSelection();
            StarstoneSeatObj slotInfo =
                StaticData.GetData<StarstoneSeatObj>(slot);
        }

        /// <summary>
        /// Changing the shape filter drops an enhance selection that the new filter would hide;
        /// category 0 keeps it, since everything is shown.
        /// </summary>
        public void SetCategory(int category)
        {
            CurrentCategory = category;
            if (selectedItem != null)
            {
                MsgPb.Itemstone stone = (selectedItem as ItemStarStoneData).ItemStone;
                StarstoneObj ss = stone.GetStarStoneObj();
                if (CurrentCategory != 0 && ss.shape_type != CurrentCategory)
                {
                    CancelSelection();
                }
            }

            Refresh();
        }

        /// <summary>
        /// Toggle callback: only a toggle turning on acts, so a toggle switching off does not reset
        /// the filter. This one passes 0, which shows all; SetCircle and SetDiamond pass 1 and 2 as
        /// shape values.
        /// </summary>
        public void SetAll(bool isOn)
        {
            if (isOn)
            {
                SetCategory(0);
            }
        }

        public void SetCircle(bool isOn)
        {
            if (isOn)
            {
                SetCategory(1);
            }
        }

        public void SetDiamond(bool isOn)
        {
            if (isOn)
            {
                SetCategory(2);
            }
        }

        /// <summary>
        /// CancelSelection runs before the mode changes, so it clears the old mode's state: leaving
        /// enhance raises the unselected event, and leaving decompose empties DecomposeList. The
        /// batch dropdown is shown only in decompose mode.
        /// </summary>
        public void SetSelectionType(SelectionType selectType)
        {
            CancelSelection();
            _selectType = selectType;
            Refresh();
            BagSelectDropdown.gameObject.SetActive(_selectType == SelectionType.ForDecompose);
        }

        /// <summary>
        /// Switches to enhance mode, hides the decompose panel and shows the equip-side buttons.
        /// </summary>
        public void SetEquipState()
        {
            btn_decompose_1.SetActive(true);
            btn_acquireStone.SetActive(true);
            panel_decompose.SetActive(false);
            // SortID is set before SetSelectionType refreshes, so the new order shows at once.
            SortID = (SortType)(OrderDropdown.value + 1);
            SetSelectionType(SelectionType.ForEnhance);
        }

        /// <summary>
        /// Forces the XingJi order, which in decompose mode lists the lowest-star stones first;
        /// OrderDropdown.value is left as it was.
        /// </summary>
        public void SetDecomposeState()
        {
            btn_decompose_1.SetActive(false);
            btn_acquireStone.SetActive(false);
            panel_decompose.SetActive(true);
            SortID = SortType.XingJi;
            SetSelectionType(SelectionType.ForDecompose);
        }

        /// <summary>
        /// UnityEvent that carries the stone; it is marked Serializable so its listeners can be set
        /// in the inspector.
        /// </summary>
        [Serializable]
        public class StoneEvent : UnityEngine.Events.UnityEvent<MsgPb.Itemstone>
        {
        }
    }
}
