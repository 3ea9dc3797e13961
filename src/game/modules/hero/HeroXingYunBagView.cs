/*
 * Runs a hero stone panel made of a hero list, a slot view for the chosen hero, a stone bag and a
 * decompose section, all linked by events in Awake. Picking a hero feeds the slot view. Picking a
 * slot tells the bag which slot is the target and shows the equipped stone's card beside it.
 * Picking a bag stone shows its card next to the equipped one. Tab 0 puts the bag in enhance
 * selection mode and tab 1 in decompose mode. Equip, unequip and decompose are request/reply calls
 * to the server, and Open needs a HeroXingYunBagPanelModel to set the starting hero, tab and slot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using utils;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.data;
using game.common;
using MsgPb;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.tabButton;
using game.common.info.data;
using System.Collections;
using game.modules.phpcount;
using Assets.Scripts.lib.eventBus;

namespace game.modules.hero
{
    public class HeroXingYunBagView : ViewBase
    {
        /// <summary>
        /// Item ID under which the exp returned by a decomposition is listed in the award panel.
        /// </summary>
        public const int StoneExpID = 5260001;

        public HeroXingYunBagControl BagControl;
        public HeroXingYunViewControl mXingYunView;
        public HeroXingYunStonePropertyBagItem BagStoneProperty;
        public HeroXingYunStoneProperty EquippedStoneProperty;
        public HeroXingYunHeroListControl HeroListControl;
        public TabController TabControl;
        public HeroXingYunStoneDecompose DecomposeControl;
        public HeroXingYunStonePropertyBagItem EquippedStoneDeatils;
        public Button btnQuestion;
        public GameObject pos1;
        public GameObject pos2;
        public GameObject ImgFrameIcon;

        /// <summary>
        /// Hero whose slots are shown; Open and the hero list set it, and the equip and unequip
        /// requests read its ID, so it must be set before either runs.
        /// </summary>
        private HeroData mSelectedHero;




        private HeroXingYunBagPanelModel mBagModel;


        /// <summary>
        /// Routes child selections and button events to this view's handlers, and subscribes to bus
        /// events. The equipped-changed event updates the detail card, while the equip, unequip,
        /// bag change and stone add events all refresh red dots.
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();

            BagControl.OnBagStoneSelected.AddListener(OnBagStoneSelected);
            mXingYunView.OnSlotSelected += OnSlotSelected;
            HeroListControl.OnHeroSelected += OnHeroSelected;
            TabControl.OnButtonClicked += OnTabClicked;
            DecomposeControl.OnDecompose += OnDecompose;

            btnQuestion.onClick.AddListener(() =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAStarStonePropertyInfoView);
            });

            EventBus.Instance.Add(HeroDataManager.OnStarStoneEquippedChanged, StoneEquippedChanged);
            EventBus.Instance.Add(HeroDataManager.OnStarStoneEquipped, OnReddotRefresh);
            EventBus.Instance.Add(HeroDataManager.OnStarStoneUnequipped, OnReddotRefresh);
            EventBus.Instance.Add("BAG_ITEM_CHANGE", OnReddotRefresh);
            EventBus.Instance.Add("BAG_STAR_STONE_ADD", OnReddotRefresh);
        }

        /// <summary>
        /// Shared handler for the equip, unequip and bag events registered in Awake; it ignores the
        /// event data.
        /// </summary>
        void OnReddotRefresh(SimpleEvent e)
        {
            HeroListControl.RefreshRedDot();
        }



        /// <summary>
        /// Expects the event payload's second element to be the updated Itemstone; the card is
        /// refreshed only while it is visible, so a hidden card is not reopened.
        /// </summary>
        void StoneEquippedChanged(SimpleEvent e)
        {
            var slot = e.data[1] as Itemstone;
            if (EquippedStoneDeatils.gameObject.activeSelf)
            {
                EquippedStoneDeatils.SetData(slot);
            }
        }

        void OnDecomposePropertyPanelClosed()
        {
            // deselect current selectede one.
            BagControl.CancelCurrentSelection();
        }

        /// <summary>
        /// Sends the bag's decompose selection to the server and, on success, reports each stone,
        /// clears the selection, plays the animation and shows the rewards.
        /// </summary>
        void OnDecompose()
        {
            SoundPlay.Instance.PlayEffectByID(139);
            // This is BagControl's current decompose selection, and the reply callback later reads
            // this same reference.
            List<Itemstone> itemstones = BagControl.DecomposeList;
            // A null or empty selection sends nothing and shows a tip instead.
            if (itemstones != null && itemstones.Count > 0)
            {
                reqDecStone reqMsg = new reqDecStone();
                for (var i = 0; i < itemstones.Count; i++)
                {
                    reqMsg.uid.Add(itemstones[i].uid);
                }
                // The request carries only stone uids; the reply reports the exp gained and, when
                // item_id is nonzero, one extra item.
                this.MonoCallRemote<reqDecStone, retDecStone>(Command.REQ_STONE_DECOMP, reqMsg, Command.RET_STONE_DECOMP,
                    retMsg =>
                    {
                        if (retMsg.retcode == 0)
                        {
                            // Each decomposed stone is reported with its item id, level and
                            // decompose exp, and this runs before BagControl.CancelSelection is
                            // called.
                            for (int i = 0; i < itemstones.Count; i++)
                            {
                                var stone = itemstones[i];
                                PhpCountManager.Instance.StoneBreak(stone.itemid, stone.level, stone.GetDecomposeExp());
                            }
                            BagControl.CancelSelection();
                            DecomposeControl.PlayDecompose();
                            // Example: a reply with exp 120 and item_id 0 gives a one-entry list;
                            // a nonzero item_id adds a second entry with item_num.
                            var list = new List<ItemData>();
                            list.Add(new ItemData(StoneExpID, retMsg.exp));
                            if (retMsg.item_id != 0)
                            {
                                list.Add(new ItemData(retMsg.item_id, retMsg.item_num));
                            }

                            // 获取的道具界面
                            if (this.gameObject.activeInHierarchy)
                            {
                                // StartCoroutine fails on an inactive object, hence the check
                                // above; if the panel is deactivated during the wait, the
                                // coroutine stops and no award panel opens.
                                StartCoroutine(DelayShowGet(list));
                            }
                        }
                    });
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("starstone_tips_39");
            }
        }

        /// <summary>
        /// Opens the acquire goods panel with the award list as ITEM data one second after the
        /// decompose animation is triggered.
        /// </summary>
        IEnumerator DelayShowGet(List<ItemData> awardList)
        {
            yield return new WaitForSeconds(1f);

            var model = new UIAcquireGoodsModel();
            model.itemList = awardList;
            model.dataType = DataType.ITEM;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
        }


        void OnTabClicked(int index)
        {
            // Turning the frame off and then on runs its disable and enable callbacks again, even
            // when it was already active.
            ImgFrameIcon.SetActive(false);
            ImgFrameIcon.SetActive(true);
            switch (index)
            {
                case 0:
                    BagControl.SetSelectionType(HeroXingYunBagControl.SelectionType.ForEnhance);
                    // Enhance mode sends the slot view's current slot again so the bag targets
                    // that slot.
                    BagControl.SetSelectedSlot(mXingYunView.CurrentSelectedIndex);
                    HeroListControl.gameObject.SetActive(true);
                    break;
                case 1:
                    // Decompose mode hides the equipped card, zeroes the decompose counters and
                    // hides the hero list; any index other than 0 or 1 changes nothing but the
                    // frame.
                    EquippedStoneDeatils.gameObject.SetActive(false);
                    DecomposeControl.Reset();
                    BagControl.SetSelectionType(HeroXingYunBagControl.SelectionType.ForDecompose);
                    HeroListControl.gameObject.SetActive(false);
                    break;
            }
        }




        /// <summary>
        /// Only swaps the slot view's hero; the bag and the detail cards are left as they are.
        /// </summary>
        void OnHeroSelected(HeroData hero)
        {
            mSelectedHero = hero;
            mXingYunView.SetData(hero);
        }

        /// <summary>
        /// idx is the slot view's index, and stone is what that slot holds, or null for an empty
        /// slot.
        /// </summary>
        void OnSlotSelected(int idx, Itemstone stone)
        {
            BagControl.SetSelectedSlot(idx);
            this.EquippedStoneProperty.gameObject.SetActive(false);

            if (stone == null)
            {
                EquippedStoneDeatils.gameObject.SetActive(false);
            }
            else
            {
                EquippedStoneDeatils.gameObject.SetActive(false);
                // Deactivating before activating runs the card's enable callbacks again when it
                // was already showing another stone.
                EquippedStoneDeatils.gameObject.SetActive(true);
                EquippedStoneDeatils.SetData(stone);
            }

            // Card placement: slots 5, 2 and 6 anchor it under pos1, and slots 4, 1 and 3 under
            // pos2; any other index keeps its current parent and position.
            if (idx == 5 || idx == 2 || idx == 6)
            {
                EquippedStoneDeatils.transform.SetParent(this.pos1.transform);
                this.EquippedStoneDeatils.transform.localPosition = Vector3.zero;
            }
            else if (idx == 4 || idx == 1 || idx == 3)
            {
                EquippedStoneDeatils.transform.SetParent(this.pos2.transform);
                this.EquippedStoneDeatils.transform.localPosition = Vector3.zero;
            }
        }

        /// <summary>
        /// Opens the enhance panel for the stone, handing it a callback that switches this view to
        /// tab 1, the decompose tab.
        /// </summary>
        void OnEnhanceClicked(Itemstone stone)
        {
            var info = new HeroXingYunStoneEnhance.InitInfo();
            info.Stone = stone;
            info.OpenComposizeCallback = () =>
            {
                TabControl.SetToButton(1);
            };
            var model = new PanelModelBaseExtend(info);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAStarStoneEnhanceView, model);
        }

        void OnEquipClicked(Itemstone stone)
        {
            // CanEquipStone returns a message when equipping is refused and null or empty when it
            // is allowed; a refusal alerts and sends nothing.
            string canEquipResult = mSelectedHero.CanEquipStone(stone, mXingYunView.CurrentSelectedIndex);
            if (!string.IsNullOrEmpty(canEquipResult))
            {
                AlertPup.Instance().Alert(canEquipResult);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(138);

            reqUpStone reqMsg = new reqUpStone();
            reqMsg.heroid = mSelectedHero.ID;
            // The target position is the slot view's current selection, and the reply callback
            // reuses reqMsg.pos to animate that slot.
            reqMsg.pos = mXingYunView.CurrentSelectedIndex;
            reqMsg.uid = stone.uid;
            this.MonoCallRemote<reqUpStone, retUpStone>(Command.REQ_STONE_UP, reqMsg, Command.RET_STONE_UP,
                retMsg =>
                {
                    if (retMsg.retcode == 0)
                    {
                        mXingYunView.PlayEquipAnimation(reqMsg.pos);
                    }
                }
                );
        }

        /// <summary>
        /// Unlike equip, no client-side check runs before this request.
        /// </summary>
        void OnUnequipClicked(Itemstone stone)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);

            reqDownStone reqMsg = new reqDownStone();
            reqMsg.heroid = mSelectedHero.ID;
            reqMsg.uid = stone.uid;
            this.MonoCallRemote<reqDownStone, retDownStone>(Command.REQ_STONE_DOWN, reqMsg, Command.RET_STONE_DOWN,
                retMsg =>
                {
                    // The tip is shown only when the server accepts the request.
                    if (retMsg.retcode == 0)
                    {
                        AlertPup.Instance().AlertOfTextID("starstone_tips_38");
                    }
                });
        }

        /// <summary>
        /// A null stone means the bag selection was cleared, so all three cards hide. Otherwise the
        /// bag stone's card opens and, if the slot view has a stone selected, that stone's card
        /// opens too so the two can be compared.
        /// </summary>
        void OnBagStoneSelected(Itemstone stone)
        {
            if (stone == null)                                                  // closing
            {
                BagStoneProperty.gameObject.SetActive(false);
                EquippedStoneProperty.gameObject.SetActive(false);
                EquippedStoneDeatils.gameObject.SetActive(false);
            }
            else
            {
                EquippedStoneDeatils.gameObject.SetActive(false);
                this.BagStoneProperty.gameObject.SetActive(true);
                BagStoneProperty.SetData(stone);

                if (mXingYunView.CurrentSelectedStone != null)
                {
                    this.EquippedStoneProperty.gameObject.SetActive(true);
                    EquippedStoneProperty.SetData(mXingYunView.CurrentSelectedStone);
                }
            }
        }

        void OnBagDecomposeSelected(Itemstone stone)
        {
            if (stone == null)
            {

            }
        }

        /// <summary>
        /// After the base back handling, clears the bag and slot view state.
        /// </summary>
        public override void Back()
        {
            base.Back();
            BagControl.Cleanup();
            mXingYunView.Cleanup();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            // model.Obj must be a HeroXingYunBagPanelModel; otherwise the cast yields null and the
            // next line throws.
            mBagModel = model.Obj as HeroXingYunBagPanelModel;
            mSelectedHero = mBagModel.Hero;
            mXingYunView.SetData(mSelectedHero);
            // The list is rebuilt before selecting so the lookup searches current hero data;
            // before the list's Start, both calls only store the hero, and Start then applies it.
            HeroListControl.ResetHeroList();
            HeroListControl.SelectHero(mSelectedHero);
            TabControl.SetToButton(mBagModel.TabIndex);
            // The slot the caller names is selected, as a click on it selects it.
            for (int i = 0; i < mXingYunView.mSlots.Count; i++)
            {
                // A locked slot at the requested position is not selected, which leaves no slot
                // on.
                if (mXingYunView.mSlots[i].SlotPosition == mBagModel.SelectedSlot && mXingYunView.mSlots[i].Unlocked())
                {
                    mXingYunView.mSlots[i].isOn = true;
                }
            }
        }
    }

}
