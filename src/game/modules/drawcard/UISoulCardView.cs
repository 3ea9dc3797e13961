/*
 * Reveals the results of a limited card draw one batch at a time and offers a redraw. Open stores
 * the UISoulCardViewModel, resets _itemIndex and calls CheckAward. When a batch's seventh reward
 * is a type_big 4 / type_small 3 item, CheckAward first asks the server to use it, and the outcome
 * is shown in a separate panel before ShowAward renders the batch. ShowAward fills up to seven
 * slots, advances _itemIndex and fires a Panel_goods animation. The animation's "stop" event
 * brings back the confirm button and, after the last batch, the redraw button with its price.
 * Confirm steps to the next batch or closes the view; redraw sends REQ_CK_LIMIT and reopens the
 * view with the new result.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.data;
using game.modules.fashion;
using game.modules.phpcount;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.drawcard
{
    public class UISoulCardView : ViewBase
    {
        /// <summary>
        /// Seven reward slot roots. ShowAward parents the generated heads under each slot's
        /// EffectRoot child.
        /// </summary>
        [UIList("Image_goods", 1, 7, false)] private List<GameObject> Image_goods;
        /// <summary>
        /// The same seven slots as CanvasGroups, so unused slots are hidden with alpha 0 instead of
        /// being deactivated.
        /// </summary>
        [UIList("Image_goods", 1, 7, false)] private List<CanvasGroup> Image_goods_group;
        /// <summary>
        /// Five batch markers; ShowAward lights only the one whose index equals the batch being
        /// shown.
        /// </summary>
        [UIList("Image_select", 1, 5, false)] private List<GameObject> Image_select;

        #region Mono

        [UIChild("btn_zlsc")] private GameObject btn_zlsc;
        [UIChild("btn_zlyc")] private GameObject btn_zlyc;
        [UIChild("btn_qd")] private GameObject btn_qd;
        [UIChild("Text_card_soul_num")] private Text Text_card_soul_num;
        [UIChild("Panel_dot")] private GameObject Panel_dot;
        [UIChild("Panel_card_soul_num")] private GameObject Panel_card_soul_num;
        [UIChild("Panel_goods")] private Animator Panel_goods;
        [UIChild("Panel_soul_star_info")] private UIDrawSoulStarInfo Panel_soul_star_info;

        #endregion

        private UISoulCardViewModel _scvm = null;

        /// <summary>
        /// One hero head shared by all slots. It is created once and stays parented under the slot
        /// where it was first needed.
        /// </summary>
        private UIHeroHead _heroHead = null;

        /// <summary>
        /// One lazily created item head per slot, reused across batches and redraws; the array
        /// index is the slot index.
        /// </summary>
        private UIItemHead[] _itemHead;

        /// <summary>
        /// False for the first batch after Open and true once the confirm button advances; it picks
        /// which animation trigger ShowAward fires.
        /// </summary>
        private bool _isMove = false;

        /// <summary>
        /// Index of the next batch to reveal. ShowAward increments it, so after showing batch k it
        /// holds k+1, and after the last batch it equals items.Count.
        /// </summary>
        private int _itemIndex = 0;

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(btn_zlsc).onClick = OnFiveAgain;
            UIEventListener.Get(btn_zlyc).onClick = OnOneAgain;
            UIEventListener.Get(btn_qd).onClick = OnClick;

            _itemHead = new UIItemHead[7];
            // Animation events raised on Panel_goods drive the button reveal and the reveal sound.
            SuperFunction.Instance.AddEventListener(Panel_goods.gameObject, "stop", AnimationStop);
            SuperFunction.Instance.AddEventListener(Panel_goods.gameObject, "play_sound", PlaySound);
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", UpdateMainPriceColor);
        }

        void UpdateMainPriceColor(SimpleEvent se)
        {
            // Per-draw price from config row 1; any DrawType other than 4 costs five times that.
            // For example, a cost of 200 shows 1000, yellow when ticket covers it and red
            // otherwise.
            int normalPrice = StaticData.GetData<CommonObj>(1).roll_card_ship_cost;
            if (_scvm.DrawType != 4)
            {
                normalPrice = normalPrice * 5;
            }
            Text_card_soul_num.text = normalPrice.ToString();
            Text_card_soul_num.color = normalPrice <= UserManager.Instance.UserInfo.ticket ? Color.yellow : Color.red;
        }

        void PlaySound(SuperEvent obj)
        {
            SoundPlay.Instance.PlayEffectByID(113);
        }

        void AnimationStop(SuperEvent obj)
        {
            // Confirm always returns here. It sits at x 205 beside the redraw button after the
            // last batch, and at x 14 while batches remain.
            btn_qd.SetActive(true);
            // Equality means the batch that just animated was the last one, because ShowAward
            // increments _itemIndex before triggering the animation.
            if (_itemIndex == _scvm.Result.items.Count)
            {
                int normalPrice = StaticData.GetData<CommonObj>(1).roll_card_ship_cost;
                Panel_card_soul_num.SetActive(true);
                // DrawType 4 offers the single redraw; every other type offers the five-times
                // redraw at five times the price.
                if (_scvm.DrawType == 4)
                {
                    btn_zlyc.SetActive(true);
                }
                else
                {
                    btn_zlsc.SetActive(true);
                    normalPrice = normalPrice * 5;
                }

                Text_card_soul_num.text = normalPrice.ToString();
                Text_card_soul_num.color = normalPrice <= UserManager.Instance.UserInfo.ticket ? Color.yellow : Color.red;
                (btn_qd.transform as RectTransform).anchoredPosition = new Vector2(205, -21);
            }
            else
            {
                (btn_qd.transform as RectTransform).anchoredPosition = new Vector2(14, -21);
            }
        }

        void HideBtn()
        {
            btn_zlsc.SetActive(false);
            btn_zlyc.SetActive(false);
            btn_qd.SetActive(false);
            Panel_card_soul_num.SetActive(false);
        }
        void OnClick(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // While batches remain, the next reveal uses the move animation. After the last batch
            // the same button closes the view.
            if (_itemIndex < _scvm.Result.items.Count)
            {
                _isMove = true;
                CheckAward();
            }
            else
            {
                Back();
            }
        }

        void OnOneAgain(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            int normalPrice = StaticData.GetData<CommonObj>(1).roll_card_ship_cost;
            // With too little ticket, the charge view opens instead of a request being sent.
            if (UserManager.Instance.UserInfo.ticket < normalPrice)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView,
                    new object[] { true, string.Empty, true });
                return;
            }
            // Kind 0 is the single draw and kind 1 the five-times draw, matching the price checks
            // here and in SoulDrawCardSuccess.
            SoulDrawCardReq(0);
        }

        void OnFiveAgain(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            int normalPrice = StaticData.GetData<CommonObj>(1).roll_card_ship_cost;
            if (UserManager.Instance.UserInfo.ticket < normalPrice * 5)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView,
                    new object[] { true, string.Empty, true });
                return;
            }
            SoulDrawCardReq(1);
        }

        void SoulDrawCardReq(int kind)
        {
            ReqCkLimit req = new ReqCkLimit();
            req.kind = kind;
            DOAService.Instance.CallRemote(Command.REQ_CK_LIMIT, req, Command.RET_CK_LIMIT, (obj) =>
            {
                SoulDrawCardSuccess(obj, kind);
            });
        }

        void SoulDrawCardSuccess(byte[] data, int kind)
        {
            // The new result overwrites the previous one in the same model before retcode is
            // checked, so Open reuses the model's SoulMainHeroId and DrawType.
            _scvm.Result = ProtobufHelper.DeSerialize<RetCkLimit>(data);
            if (_scvm.Result.retcode == 0)
            {
                int normalPrice = StaticData.GetData<CommonObj>(1).roll_card_ship_cost;
                if (kind == 1)
                {
                    normalPrice = normalPrice * 5;
                }
                // Reports the spend under code 25 with the price for this kind; kind 1 multiplies
                // it by five.
                PhpCountManager.Instance.DiamondCost(25, normalPrice);
                // Reopening restarts the reveal from batch zero with all buttons hidden.
                Open(_scvm);
            }
            else if (_scvm.Result.retcode == 1)
            {
                // Retcodes 1 to 3 each show their own alert; any other nonzero code shows nothing.
                AlertPup.Instance().AlertOfTextID("Tips_clone_19");
            }
            else if (_scvm.Result.retcode == 2)
            {
                AlertPup.Instance().AlertOfTextID("Tips_operate_limit_05");
            }
            else if (_scvm.Result.retcode == 3)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_34"));
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            HideBtn();
            _scvm = model as UISoulCardViewModel;
            // Every open starts from the first batch.
            _itemIndex = 0;
            if (_scvm.DrawType == 4)
            {
                Panel_dot.SetActive(false);
            }
            else
            {
                Panel_dot.SetActive(true);
            }
            // Turning the animator's object off and back on restarts it from its default state
            // before the first trigger fires.
            Panel_goods.gameObject.SetActive(false);
            Panel_goods.gameObject.SetActive(true);
            // The first batch plays the plain trigger rather than the move trigger.
            _isMove = false;
            CheckAward();
        }

        /// <summary>
        /// 检测是否有宝箱类物品
        /// </summary>
        void CheckAward()
        {
            HideBtn();
            LimitResult item = _scvm.Result.items[_itemIndex];
            // Only batches with exactly seven rewards are inspected, and only slot 6 is checked
            // for a usable box item.
            if (item.items.Count == 7)
            {
                ItemObj itemObj = StaticData.GetData<ItemObj>(item.items[6].itemid);
                if (itemObj.type_big == 4 && itemObj.type_small == 3)
                {
                    // Asks the server to use one unit of that item.
                    ReqUseItem req = new ReqUseItem();
                    Iteminfo info = new MsgPb.Iteminfo();
                    info.itemid = item.items[6].itemid;
                    info.num = 1;
                    req.item_info.Add(info);

                    // ShowAward is deferred until UseBoxSuccess handles the reply.
                    DOAService.Instance.CallRemote(Command.REQ_USEITEM, req, Command.RET_USEITEM, UseBoxSuccess);
                }
                else
                {
                    ShowAward();
                }
            }
            else
            {
                ShowAward();
            }
        }

        /// <summary>
        /// Replaces the chest in slot 6 with what it produced, so ShowAward draws the contents
        /// rather than the chest. A failed retcode reveals the batch with the chest unopened.
        /// </summary>
        void UseBoxSuccess(byte[] data)
        {
            RetUseItem resp = ProtobufHelper.DeSerialize<RetUseItem>(data);

            if (resp.retcode == 0)
            {
                UIRandomCardModel uim = new UIRandomCardModel();
                LimitResult item = _scvm.Result.items[_itemIndex];

                if (resp.use_chg.hero_item.Count > 0)
                {
                    // Only the first returned hero is recorded. Flag 1 makes ShowAward draw a hero
                    // head for heroid in slot 6.
                    int heroId = (int)resp.use_chg.hero_item[0].heroid;

                    item.items[6].itemid = 0;
                    item.items[6].num = 0;
                    item.items[6].flag = 1;
                    item.items[6].heroid = heroId;

                    uim.heroId = heroId;
                    uim.itemType = CardType.Card_Hero;
                }
                else
                {
                    Changeitem changeitem = null;
                    // The first changed item with a positive num_chg is taken as what the box
                    // produced.
                    foreach (var itemInfo in resp.use_chg.chg_item)
                    {
                        if (itemInfo.num_chg > 0)
                        {
                            changeitem = itemInfo;
                            break;
                        }
                    }

                    item.items[6].itemid = changeitem.itemid;
                    item.items[6].num = changeitem.num_chg;
                    item.items[6].flag = 0;
                    item.items[6].heroid = 0;

                    ItemObj itemObj = StaticData.GetData<ItemObj>(changeitem.itemid);
                    // For an item result, the reveal panel gets the item's use_result as heroId,
                    // with the picture card type.
                    uim.heroId = itemObj.use_result;
                    uim.itemType = CardType.Card_Pic;
                }
                // ShowAward runs when the reveal panel closes, so the batch appears after the
                // reveal.
                uim.closeAction = ShowAward;

                
                // OpenDardCardShowHeroView waits 0.1 seconds before opening the reveal panel.
                StartCoroutineManager.Start(OpenDardCardShowHeroView(uim));
            }
            else
            {
                ShowAward();
            }
        }

        IEnumerator OpenDardCardShowHeroView(UIRandomCardModel model)
        {
            yield return Yielders.WaitForSeconds(0.1f);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.drawCardShowHero, model);
        }

        void ShowAward()
        {
            LimitResult item = _scvm.Result.items[_itemIndex];
            // With five markers, batch indexes 5 and 6 light none of them.
            for (int i = 0; i < Image_select.Count; i++)
            {
                Image_select[i].SetActive(_itemIndex == i);
            }

            // The shared hero head is hidden first and shown again only if this batch contains a
            // hero.
            if (_heroHead != null)
            {
                _heroHead.gameObject.SetActive(false);
            }

            for (int j = 0; j < 7; j++)
            {
                // Slots beyond this batch's reward count are made transparent, not deactivated.
                if (j < item.items.Count)
                {
                    Image_goods_group[j].alpha = 1;
                    GameObject go = null;
                    if (item.items[j].flag == 1)
                    {
                        UIHeroHead heroHead;
                        // The hero head is created and parented on first use, and only re-enabled
                        // afterwards.
                        if (_heroHead == null)
                        {
                            go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab");
                            go.SetActive(true);
                            heroHead = go.AddComponent<UIHeroHead>();
                            _heroHead = heroHead;
                            GameObject goEf = Image_goods[j].FindChild("EffectRoot");
                            go.transform.SetParent(goEf.transform, false);
                        }
                        else
                        {
                            _heroHead.gameObject.SetActive(true);
                            heroHead = _heroHead;
                        }
                        // The slot's item head is hidden so it does not sit under the hero head.
                        if (_itemHead[j] != null)
                        {
                            _itemHead[j].gameObject.SetActive(false);
                        }
                        FashionData fdata = FashionTools.GetHeroDefaultFashionFromConfig(item.items[j].heroid);
                        heroHead.SetData(fdata);
                    }
                    else
                    {
                        UIItemHead itemHead;
                        if (_itemHead[j] == null)
                        {
                            go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                            go.SetActive(true);
                            itemHead = go.AddComponent<UIItemHead>();
                            _itemHead[j] = itemHead;
                            GameObject goEf = Image_goods[j].FindChild("EffectRoot");
                            go.transform.SetParent(goEf.transform, false);
                        }
                        else
                        {
                            itemHead = _itemHead[j];
                        }
                        // Re-enables an item head that an earlier hero in this slot had hidden.
                        if (!itemHead.gameObject.activeSelf)
                        {
                            itemHead.gameObject.SetActive(true);
                        }
                        ItemData itemdata = new ItemData(item.items[j].itemid, item.items[j].num);
                        itemHead.SetItemInfo(itemdata);
                    }
                }
				else{
					Image_goods_group[j].alpha = 0;
				}
            }

            // With a main hero set, this sums how many of SoulMainHeroItemId appear in the batches
            // after the current one. For example, showing batch 0 of 3 with 2 and 1 such items in
            // batches 1 and 2 passes 3.
            if (_scvm.SoulMainHeroId > 0)
            {
                int num = 0;
                for (int j = _itemIndex + 1; j < _scvm.Result.items.Count; j++)
                {
                    LimitResult tempItem = _scvm.Result.items[j];
                    foreach (ChkaItem chkaItem in tempItem.items)
                    {
                        if (chkaItem.itemid == _scvm.SoulMainHeroItemId)
                        {
                            num += chkaItem.num;
                        }
                    }
                }
                Panel_soul_star_info.gameObject.SetActive(true);
                Panel_soul_star_info.SetData(_scvm.SoulMainHeroId, num);
            }
            else
            {
                Panel_soul_star_info.gameObject.SetActive(false);
            }

            // Incremented before the animation, so AnimationStop and OnClick compare the next
            // index against the batch count.
            _itemIndex++;
            if (_isMove)
            {
                SoundPlay.Instance.PlayEffectByID(71);
                // The move trigger is used when advancing by confirm; the plain trigger is used on
                // the first batch after Open.
                Panel_goods.StartRecording(0);
                Panel_goods.SetTrigger("UIRandomCard2Prefab_move");
            }
            else
            {
                Panel_goods.StartRecording(0);
                Panel_goods.SetTrigger("UIRandomCard2Prefab");
            }
        }
    }
}
