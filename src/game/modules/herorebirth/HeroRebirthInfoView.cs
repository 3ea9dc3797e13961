/*
 * Confirms a hero rebirth: it lists the materials to be returned, shows the required item and
 * ticket cost, and sends REQ_BORN. Open loads the RebornObj config for the chosen Rebirth, fills
 * the texts, sets up the SuperList with HeroRebirthItemCell and calls OnExpert with null to apply
 * the toggle state. OnExpert and GetItems set the static IsConsumel flag and dispatch
 * CONSUMEL_EVENT or DISCOUNT_EVENT so the cells show full or 90% counts. For Level, Medal and
 * Notebook, a click on the toggle rebuilds the list instead, since their material queries take the
 * toggle. On success the model's two callbacks run and the alert closes.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.modules.equip;
using game.modules.Skill;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.herorebirth
{
    public class HeroRebirthInfoView : ViewBase
    {
        [UIChild("Text_title")] private Text Text_title;
        /// <summary>
        /// Event names the item cells subscribe to; IsConsumel keeps the matching state for cells
        /// filled later.
        /// </summary>
        public const string CONSUMEL_EVENT = "consumel_event";
        public const string DISCOUNT_EVENT = "discount_event";
        [UIChild("Text_cn_mz")] private Text Text_cn_mz;
        [UIChild("Toggle_gjcs")] private Toggle Toggle_gjcs;
        [UIChild("Btn_qx")] private GameObject Btn_qx;
        [UIChild("Btn_cs")] private GameObject Btn_cs;
        [UIChild("Panel_fanwei")] private SuperList Panel_fanwei;
        [UIChild("Panel_csxh")] private GameObject Panel_csxh;
        [UIChild("Image_dj")] private GameObject Image_dj;
        [UIChild("Text_dj_num")] private Text Text_dj_num;
        [UIChild("Text_zs_num")] private Text Text_zs_num;
        [UIChild("Panel_expert")] private RectTransform Panel_expert;
        [UIChild("Panel_reb")] private GameObject Panel_reb;

        private HeroRebirthInfoViewModel _hrivm;

        private RebornObj _rebornObj;

        /// <summary>
        /// Ticket cost, taken by GetItems from the last entry of the material list. It is checked
        /// and reported only when the advanced toggle is on.
        /// </summary>
        private int _consumeItem;

        /// <summary>
        /// Static and shared with every cell: true makes cells show full counts, false makes them
        /// show the 90% count.
        /// </summary>
        public static bool IsConsumel = false;

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(Btn_qx).onClick = OnCancel;
            UIEventListener.Get(Btn_cs).onClick = OnRebirth;
            UIEventListener.Get(Toggle_gjcs.gameObject).onClick = OnExpert;
        }

        void OnExpert(GameObject obj)
        {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Awaken forces the toggle on and hides it, so an awaken rebirth is always sent with
            // is_advanced 1.
            if (_hrivm.Rebirth == RebirthEnum.Awaken)
            {
                Toggle_gjcs.isOn = true;
                Toggle_gjcs.gameObject.SetActive(false);
                IsConsumel = true;
                EventBus.Instance.Dispatch(CONSUMEL_EVENT);
            }
            else
            {
                Toggle_gjcs.gameObject.SetActive(true);
                if (Toggle_gjcs.isOn)
                {
                    Panel_expert.gameObject.SetActive(true);
                    // These three types always set IsConsumel true and rebuild the list through
                    // GetItems, which passes the toggle to the material query. A null obj, the
                    // call from Open, skips the rebuild because Open has just filled the list.
                    if (_hrivm.Rebirth == RebirthEnum.Level ||
                        _hrivm.Rebirth == RebirthEnum.Medal ||
                        _hrivm.Rebirth == RebirthEnum.Notebook)
                    {
                        IsConsumel = true;
                        if (obj != null)
                        {
                            Panel_fanwei.SetData(GetItems());
                        }
                    }
                    else
                    {
                        // Other types keep the list and switch the cells between full and
                        // discounted counts by event.
                        EventBus.Instance.Dispatch(CONSUMEL_EVENT);
                        IsConsumel = true;
                    }
                }
                else
                {
                    if (_hrivm.Rebirth == RebirthEnum.Level ||
                        _hrivm.Rebirth == RebirthEnum.Medal ||
                        _hrivm.Rebirth == RebirthEnum.Notebook)
                    {
                        IsConsumel = true;
                        if (obj != null)
                        {
                            Panel_fanwei.SetData(GetItems());
                        }
                    }
                    else
                    {
                        EventBus.Instance.Dispatch(DISCOUNT_EVENT);
                        IsConsumel = false;
                    }
                    Panel_expert.gameObject.SetActive(false);
                    // Panel_csxh appears only when the config lists a required item; without one,
                    // Panel_expert moves to x -120.
                    if (_rebornObj.item != null && _rebornObj.item.Length > 0)
                    {
                        Panel_csxh.SetActive(true);
                    }
                    else
                    {
                        Panel_expert.anchoredPosition = new Vector2(-120, 0);
                        Panel_csxh.SetActive(false);
                    }
                }
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            _hrivm = model as HeroRebirthInfoViewModel;
            _rebornObj = StaticData.GetData<RebornObj>((int)_hrivm.Rebirth);

            if (_rebornObj.item != null && _rebornObj.item.Length > 0)
            {
                Panel_reb.SetActive(true);
                // Config entries have the form "id%count": item[0] is the item id and item[1] the
                // required count. The count turns red when the bag holds fewer.
                string[] item = _rebornObj.item[0].Split('%');
                Text_dj_num.text = item[1];

                ItemObj itemObj = StaticData.GetData<ItemObj>(int.Parse(item[0]));
                TextureUtil.SetImageWithPng(Image_dj, itemObj.item_icon, GameUIPath.GoodsIcon);
                if (BagManager.Instance.GetItemDataByTid(int.Parse(item[0])).num < int.Parse(item[1]))
                {
                    Text_dj_num.color = Color.red;
                }
                else
                {
                    Text_dj_num.color = Color.white;
                }
                Panel_expert.anchoredPosition = new Vector2(0, 0);
            }
            else
            {
                Text_dj_num.text = "0";
                Panel_expert.anchoredPosition = new Vector2(-120, 0);
                Panel_reb.SetActive(false);
                Panel_expert.gameObject.SetActive(true);
            }


            // Quality and Level use the reborn_desc2 text and all other types use reborn_desc,
            // both filled with the hero name and the localized rebirth name.
            if (_hrivm.Rebirth== RebirthEnum.Quality || _hrivm.Rebirth== RebirthEnum.Level)
            {
                Text_cn_mz.text = TextCsv.Load("reborn_desc2", _hrivm.heroData.GetHeroName(),
                    TextCsv.Load(_rebornObj.name));
            }
            else
            {
                Text_cn_mz.text = TextCsv.Load("reborn_desc", _hrivm.heroData.GetHeroName(),
                    TextCsv.Load(_rebornObj.name));
            }

            Text_title.text = TextCsv.Load(_rebornObj.name);

            // Resetting the toggle before filling the list makes GetItems query the basic,
            // non-advanced materials first.
            Toggle_gjcs.isOn = false;
            Panel_fanwei.Init<HeroRebirthItemCell>();
            Panel_fanwei.SetData(GetItems());
            // The null sender applies the toggle state without rebuilding the list again.
            OnExpert(null);
        }

        List<ItemData> GetItems()
        {
            List<ItemData> items=null;
            // Level, Medal and Notebook set IsConsumel true and pass the toggle to their material
            // queries.
            switch (_hrivm.Rebirth)
            {
                case RebirthEnum.Quality:
                    items = HeroDataManager.Instance.GetRebirthQuality(_hrivm.heroData);
                    break;
                case RebirthEnum.Gene:
                    items = HeroDataManager.Instance.GetRebirthGene(_hrivm.heroData);
                    break;
                case RebirthEnum.Level:
                    IsConsumel = true;
                    items = HeroDataManager.Instance.GetRebirthLevel(_hrivm.heroData, Toggle_gjcs.isOn);
                    break;
                case RebirthEnum.Equip:
                    items = EquipManager.Instance.GetNormalEquipResetMaterials(_hrivm.heroData.ID);
                    break;
                case RebirthEnum.Medal:
                    IsConsumel = true;
                    items = EquipManager.Instance.GetEquipMedalResetMaterials(_hrivm.heroData.ID, Toggle_gjcs.isOn);
                    break;
                case RebirthEnum.Notebook:
                    IsConsumel = true;
                    items = EquipManager.Instance.GetEquipManualResetMaterials(_hrivm.heroData.ID, Toggle_gjcs.isOn);
                    break;
                case RebirthEnum.Awaken:
                    items = EquipManager.Instance.GetEquipAwakenResetMaterials(_hrivm.heroData.ID);
                    break;
            }
            // The last entry is removed from the list and used as the ticket cost instead of being
            // shown as a material.
            ItemData itme = items[items.Count - 1];
            items.Remove(itme);
            // For Quality and Level, the entry with id 4040001 is cut to 90% rounded up for a
            // basic Level rebirth. Then the GetAllNeedMaterialByHeroId total is added, creating
            // the entry at the front if it is absent. For example, 15 becomes 14, and adding 6
            // gives 20.
            if (_hrivm.Rebirth == RebirthEnum.Quality || _hrivm.Rebirth == RebirthEnum.Level)
            {
                ItemData itmeHu = null;
                foreach (ItemData item1 in items)
                {
                    if (item1.itemObj.ID == 4040001)
                    {
                        itmeHu = item1;
                        break;
                    }
                }

                if (itmeHu != null && _hrivm.Rebirth == RebirthEnum.Level && !Toggle_gjcs.isOn)
                {
                    itmeHu.num = (int) Math.Ceiling(itmeHu.num*0.9f);
                }
                int num =
                    SkillDataManager.Instance.GetAllNeedMaterialByHeroId(_hrivm.heroData);
                if (num > 0)
                {
                    if (itmeHu == null)
                    {
                        itmeHu = new ItemData(4040001, num);
                        items.Insert(0, itmeHu);
                    }
                    else
                    {
                        itmeHu.num += num;
                    }
                }
            }

            _consumeItem = itme.num;
            Text_zs_num.text = _consumeItem.ToString();
            // The ticket cost turns red when the user's ticket is below it.
            if (UserManager.Instance.UserInfo.ticket < _consumeItem)
            {
                Text_zs_num.color = Color.red;
            }
            else
            {
                Text_zs_num.color = Color.white;
            }
            // Sorts by Frame from highest to lowest. List.Sort is unstable, so entries with equal
            // Frame may change relative order.
            items.Sort((ItemData x, ItemData y) =>
                                {
                                    if (x.Frame == y.Frame)
                                    {
                                        return 0;
                                    }
                                    if (x.Frame > y.Frame)
                                    {
                                        return -1;
                                    }
                                    return 1;
                                });
            return items;
        }

        void OnRebirth(GameObject obj)
        {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // Repeats Open's required-item check so the request is not sent while the bag is
            // short.
            if (_rebornObj.item != null && _rebornObj.item.Length > 0)
            {
                string[] item = _rebornObj.item[0].Split('%');
                if (BagManager.Instance.GetItemDataByTid(int.Parse(item[0])).num < int.Parse(item[1]))
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_67"));
                    return;
                }
            }

            // Ticket is checked only for an advanced rebirth; a basic rebirth is sent without this
            // check.
            if (Toggle_gjcs.isOn && _consumeItem > UserManager.Instance.UserInfo.ticket)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_58"));
                return;
            }

            ReqBorn reqUpgrade = new ReqBorn();
            reqUpgrade.heroid = _hrivm.heroData.ID;
            reqUpgrade.bornid = (int)_hrivm.Rebirth;
            reqUpgrade.is_advanced = Toggle_gjcs.isOn ? 1 : 0;
            DOAService.Instance.CallRemote(Command.REQ_BORN, reqUpgrade, Command.RET_BORN, RebirthHandler);
        }

        void RebirthHandler(byte[] obj)
        {
            RetBorn respHeroUpgrade = ProtobufHelper.DeSerialize<RetBorn>(obj);
            if (respHeroUpgrade.retcode == 0)
            {
                if (Toggle_gjcs.isOn)
                {
                    // The spend code is the Rebirth integer value plus 40, reported with the
                    // ticket cost from GetItems.
                    int lotteryType = (int)_hrivm.Rebirth + 40;
                    game.modules.phpcount.PhpCountManager.Instance.DiamondCost(lotteryType,_consumeItem);
                }
                
                // CallBack runs before SuccBack, then the alert closes. Retcodes 1 and 2 only show
                // an alert, and other codes do nothing.
                _hrivm.CallBack();
                _hrivm.SuccBack(respHeroUpgrade);
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.heroRebirthInfoView);
            }
            else if (respHeroUpgrade.retcode == 1)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Tips_hero_skillup_lack_point3"));
            }
            else if (respHeroUpgrade.retcode == 2)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_65"));
            }
        }

        void OnCancel(GameObject obj)
        {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.heroRebirthInfoView);
        }
    }
}
