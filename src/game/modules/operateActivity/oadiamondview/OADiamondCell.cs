/*
 * Shows one reward tier of a progress activity: a name, a left/right progress text and slider, up
 * to three reward slots, and a button state taken from award_state (0 in progress, 1 claimable, 2
 * claimed). Awake creates one UIItemHead per slot from a shared prefab. SetData binds an
 * AwardUnit, and Refresh draws it. A get click asks OperateActivityManager for the tier's award
 * under GetActivityID; a successful reply marks the tier claimed and opens the acquired-goods
 * panel. getAwardDesc and GetActivityID are virtual, so a subclass can change the name text and
 * the activity id.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.utils;

namespace game.modules.operateactivity.oadiamondview
{
    public class OADiamondCell : SuperListCell
    {
        [UIList("award_item_", 1, 3, false)]
        public List<GameObject> awardList;

        [UIChild("Text_single_progress")]
        public Text txtSingleProgress;
        [UIChild("btn_get")]
        public GameObject btnGet;
        [UIChild("btn_has_got")]
        public GameObject btnHasGot;
        [UIChild("Image_got")]
        public GameObject imgGot;
        [UIChild("Slider")]
        public Slider sliderProgress;
        [UIChild("Text_single_name")]
        public Text txtSingleName;

        protected MsgPb.AwardUnit unit;
        /// <summary>
        /// Slot views in awardList order; displayReward relies on this index matching unit.items.
        /// </summary>
        private List<UIItemHead> mAwards = new List<UIItemHead>();

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(btnGet).onClick = OnGetClicked;

            for(int i = 0; i < awardList.Count; i++)
            {
                GameObject bg = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                bg.transform.SetParent(awardList[i].transform);
                bg.transform.localPosition = Vector3.zero;
                bg.transform.localScale = Vector3.one;

                // The prefab's UIItem is removed and a UIItemHead is added in its place, which
                // displayReward later drives.
                var itemScript = bg.GetComponent<UIItem>();
                if (itemScript != null)
                    Destroy(itemScript);
                UIItemHead bgHead = bg.AddComponent<UIItemHead>();
                mAwards.Add(bgHead);
            }
        }

        public override bool SetData(object _data)
        {
            // A direct cast rather than as, so an argument that is not an AwardUnit throws here
            // instead of being stored as null.
            this.unit = (MsgPb.AwardUnit)_data;
            this.Refresh();

            return base.SetData(_data);
        }

        public void Refresh()
        {
            // With no unit bound, nothing is redrawn and the previous content stays.
            if (unit != null)
            {
                txtSingleName.text = getAwardDesc();
                txtSingleProgress.text = string.Format("{0}/{1}", unit.left, unit.right);
                // Casting to float keeps the ratio fractional: left 3 and right 5 give 0.6 instead
                // of the 0 that integer division would give.
                sliderProgress.value = ((float)unit.left) / ((float)unit.right);

                displayReward();
                updateButtonState();
            }
        }

        protected virtual string getAwardDesc()
        {
            return TextCsv.Load("UI_dynamic_text_2", unit.right);
        }

        private void displayReward()
        {
            for (int i = 0; i < mAwards.Count; i++)
            {
                // Slots beyond the tier's item count are hidden, e.g. with 2 items, slots 0 and 1
                // show and slot 2 hides.
                if (i < unit.items.Count)
                {
                    mAwards[i].gameObject.SetActive(true);
                    mAwards[i].SetItemInfo(new ItemData(unit.items[i].item_id, unit.items[i].item_num), true);
                }
                else
                {
                    mAwards[i].gameObject.SetActive(false);
                }
            }
        }

        private void updateButtonState()
        {
            // All three indicators are hidden first, so an award_state other than 0, 1 or 2 leaves
            // them all hidden.
            btnGet.gameObject.SetActive(false);
            btnHasGot.gameObject.SetActive(false);
            imgGot.gameObject.SetActive(false);
            if (unit.award_state == 0)
            {
                //进行中
                btnHasGot.gameObject.SetActive(true);
            }
            else if (unit.award_state == 1)
            {
                //可领取
                btnGet.gameObject.SetActive(true);
                RedDotCreater.Instance.SetRedDotState(true, btnGet.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
            }
            else if (unit.award_state == 2)
            {
                imgGot.gameObject.SetActive(true);
            }
        }

        private void OnGetClicked(GameObject go)
        {
            // The unit is captured because the cell can be rebound to another tier before the
            // reply arrives. The claimed state goes to that captured unit, and the buttons are
            // redrawn only if the cell still shows it.
            MsgPb.AwardUnit clicked = unit;
            OperateActivityManager.Instance.ReqGetOAItemAward(GetActivityID(), clicked.index, (msg) =>
            {
                // A nonzero ret_code leaves the tier and the UI unchanged.
                if (msg.ret_code == 0)
                {
                    clicked.award_state = 2;
                    if (unit == clicked)
                        updateButtonState();
                    // A success with no items still marks the tier claimed but opens no popup.
                    if (msg.award == null || msg.award.item_awards == null || msg.award.item_awards.Count == 0)
                    {
                        return;
                    }
                    //打开包出窗口
                    List<ItemData> goodsList = new List<ItemData>();
                    int i = 0;
                    ItemData item;
                    for (i = 0; i < msg.award.item_awards.Count; ++i)
                    {
                        item = new ItemData(msg.award.item_awards[i].item_id, msg.award.item_awards[i].num);
                        goodsList.Add(item);
                    }

                    UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                    model.itemList = goodsList;
                    model.dataType = DataType.ITEM;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                }
            });
        }

        protected virtual MsgPb.DynamicActivityId GetActivityID()
        {
            return MsgPb.DynamicActivityId.DynamicActivity_consume_ticket;
        }
    }
}
