/*
 * Drives the hero rebirth screen: a 3D hero model the player can spin by dragging, plus seven
 * rebirth option buttons that are each greyed and locked unless the selected hero meets configured
 * conditions. Open selects the hero from the view model, starts async loading of the rotate scene
 * and the hero model, then fills prices and lock states. Clicking an available option opens an
 * info panel that gets InitUi as a refresh callback and SuccBack as its success callback. SuccBack
 * stores the server reply and plays an effect while input is blocked; the effect's stop event
 * shows the rewards panel and clears the reply. Close releases the model, the scene and any
 * pending reply.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.card;
using game.modules.equip;
using game.modules.gamemain;
using game.modules.herorebirth;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common;
using game.data;
using game.common;
using game.common.manager;
using game.common.ui.events;
using game.common.info.data;
using game.common.roleFactory;
using MsgPb;
using utils;
using AssemblyCSharp;

namespace game.modules.modules.HeroRebirth
{
    /// <summary>
    /// Every per-option list here is indexed in the same order as _rebirthEnums, so index i in any
    /// list always refers to the same rebirth option.
    /// </summary>
    public class HeroRebirthView : ViewBase
    {
        [UIChild("btn_equip_gh")] private GameObject btn_equip_gh;
        [UIChild("eff_fighter_revivie")] private GameObject eff_fighter_revivie;
        [UIChild("Image_dw")] private GameObject Image_dw;
        [UIChild("Image_dw_dj")] private GameObject Image_dw_dj;
        [UIChild("Text_dw_num")] private Text Text_dw_num;
        [UIChild("Text_dw")] private Text Text_dw;
        [UIChild("Image_icon_dw")] private GameObject Image_icon_dw;
        [UIChild("Image_suo")] private GameObject Image_suo;
        [UIChild("Image_jiyin")] private GameObject Image_jiyin;
        [UIChild("Image_jiyin_dj")] private GameObject Image_jiyin_dj;
        [UIChild("Text_jiyin_num")] Text Text_jiyin_num;
        [UIChild("Text_jiyin")] Text Text_jiyin;
        [UIChild("Image_icon_jy")] GameObject Image_icon_jy;
        [UIChild("Image_suo1")] GameObject Image_suo1;
        [UIChild("Image_jinyan")] GameObject Image_jinyan;
        [UIChild("Image_jinyan_dj")] GameObject Image_jinyan_dj;
        [UIChild("Text_jinyan_num")] Text Text_jinyan_num;
        [UIChild("Text_jinyan")] Text Text_jinyan;
        [UIChild("Image_icon_jy1")] GameObject Image_icon_jy1;
        [UIChild("Image_suo2")] GameObject Image_suo2;
        [UIChild("Image_zhuangbei")] GameObject Image_zhuangbei;
        [UIChild("Image_zhuangbei_dj")] GameObject Image_zhuangbei_dj;
        [UIChild("Text_zhuangbei_num")] Text Text_zhuangbei_num;
        [UIChild("Text_zhuangbei")] Text Text_zhuangbei;
        [UIChild("Image_icon_zb")] GameObject Image_icon_zb;
        [UIChild("Image_suo3")] GameObject Image_suo3;
        [UIChild("Image_jiangzhang")] GameObject Image_jiangzhang;
        [UIChild("Image_jiangzhang_dj")] GameObject Image_jiangzhang_dj;
        [UIChild("Text_jiangzhang_num")] Text Text_jiangzhang_num;
        [UIChild("Text_jiangzhang")] Text Text_jiangzhang;
        [UIChild("Image_icon_jz")] GameObject Image_icon_jz;
        [UIChild("Image_suo4")] GameObject Image_suo4;
        [UIChild("Image_shouce")] GameObject Image_shouce;
        [UIChild("Image_shouce_dj")] GameObject Image_shouce_dj;
        [UIChild("Text_shouce_num")] Text Text_shouce_num;
        [UIChild("Text_shouce")] Text Text_shouce;
        [UIChild("Image_icon_sc")] GameObject Image_icon_sc;
        [UIChild("Image_suo5")] GameObject Image_suo5;
        [UIChild("Image_juexing")] GameObject Image_juexing;
        [UIChild("Image_juexing_dj")] GameObject Image_juexing_dj;
        [UIChild("Text_juexing_num")] Text Text_juexing_num;
        [UIChild("Text_juexing")] Text Text_juexing;
        [UIChild("Image_icon_jx")] GameObject Image_icon_jx;
        [UIChild("Image_suo6")] GameObject Image_suo6;
        [UIChild("Image_shuxing")] GameObject Image_shuxing;
        [UIChild("Text_gdjmz")] Text Text_gdjmz;
        [UIChild("mouse_image")] private GameObject mouse_image;
        [UIChild("Image_tishi")] private GameObject Image_tishi;
        [UIChild("Text_tswz")] private Text Text_tswz;
        [UIChild("Button_question")] GameObject Button_question;
        [UIChild("Image_zizi")] GameObject Image_zizi;
        [UIList("Image_star", 1, 7)] private List<GameObject> _starList;

        /// <summary>
        /// Initial value is replaced by the configured rotation once the model loads, and by the
        /// model's current yaw on each mouse down.
        /// </summary>
        private float _startRotationY = 191.81f;
        private float _startBottomRotationY;

        private GameObject _heroBgScene;
        private bool _mouseIsDown;
        private float _mouseDownX;
        private HeroData _selectHeroData;
        private UIRole _curRole;
        /// <summary>
        /// Current euler angles applied to the model while dragging; only the y component changes
        /// during a drag.
        /// </summary>
        private Vector3 _nowRoleRotation = new Vector3(2.8f, 191.81f, 0.541f);
        private Vector3 _nowBottomRotation = new Vector3(270, 0, 0);
        /// <summary>
        /// Server reply from a successful rebirth, held from SuccBack until EffectStop builds the
        /// rewards panel from it; null means nothing is pending.
        /// </summary>
        private MsgPb.RetBorn _rtc;
        private HeroRebirthViewModel _hrvm;
        /// <summary>
        /// Order fixes the meaning of every index: RebornObj config is looked up by (int) of each
        /// entry, and the seven parallel lists built in Awake follow the same order.
        /// </summary>
        private RebirthEnum[] _rebirthEnums = new RebirthEnum[] { RebirthEnum.Quality, RebirthEnum.Gene, RebirthEnum.Level, RebirthEnum.Equip, RebirthEnum.Medal, RebirthEnum.Notebook, RebirthEnum.Awaken };
        /// <summary>
        /// True means at least one configured condition is not met, so the option is locked; filled
        /// by InitUi and read by ClickHandler.
        /// </summary>
        private readonly bool[] _rebirthUnlock = new bool[7];
        private readonly Color32 _leftColor = new Color32(102, 202, 255, 255);
        private readonly Color32 _rightColor = new Color32(93, 255, 192, 255);
        private readonly Color32 _garyColor = new Color32(133, 133, 133, 255);
        private readonly Color32 _redColor = new Color32(255, 54, 54, 255);
        /// <summary>
        /// Static, so the last configured rotation is shared by all instances; initRole overwrites
        /// it from config before it is used.
        /// </summary>
        private static Vector3 _rotRole = new Vector3(0, 180, 0);
        /// <summary>
        /// SuperTween id of the pending hide-tip timer; 0 means no timer is pending.
        /// </summary>
        private int _tweenid = 0;
        private List<GameObject> _btnList;
        private List<GameObject> _iconMoneyList;
        private List<Text> _txtList;
        private List<Text> _nameTxtList;
        private List<GameObject> _iconList;
        private List<GameObject> _suoList;

        /// <summary>
        /// Builds the parallel per-option lists and wires all input handlers once; Open relies on
        /// these lists existing.
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();
            this.eff_fighter_revivie.SetActive(false);
            this.Image_tishi.SetActive(false);
            // Each list below must keep the same order as _rebirthEnums, since all are read with
            // one shared index.
            this._btnList = new List<GameObject>() { this.Image_dw, this.Image_jiyin, this.Image_jinyan, this.Image_zhuangbei, this.Image_jiangzhang, this.Image_shouce, this.Image_juexing };
            this._iconMoneyList = new List<GameObject>() { this.Image_dw_dj, this.Image_jiyin_dj, this.Image_jinyan_dj, this.Image_zhuangbei_dj, this.Image_jiangzhang_dj, this.Image_shouce_dj, this.Image_juexing_dj };
            this._txtList = new List<Text>() { this.Text_dw_num, this.Text_jiyin_num, this.Text_jinyan_num, this.Text_zhuangbei_num, this.Text_jiangzhang_num, this.Text_shouce_num, this.Text_juexing_num };
            this._nameTxtList = new List<Text>() { this.Text_dw, this.Text_jiyin, this.Text_jinyan, this.Text_zhuangbei, this.Text_jiangzhang, this.Text_shouce, this.Text_juexing };
            this._iconList = new List<GameObject>() { this.Image_icon_dw, this.Image_icon_jy, this.Image_icon_jy1, this.Image_icon_zb, this.Image_icon_jz, this.Image_icon_sc, this.Image_icon_jx };
            this._suoList = new List<GameObject>() { this.Image_suo, this.Image_suo1, this.Image_suo2, this.Image_suo3, this.Image_suo4, this.Image_suo5, this.Image_suo6 };
            // Grey-mask materials go on every button and price icon so InitUi can later toggle the
            // grey state with SetGaryMask.
            foreach (var item in this._btnList)
                item.SetGaryMaskMaterial(false);
            foreach (var item in this._iconMoneyList)
                item.SetGaryMaskMaterial(false);
            UIEventListener.Get(this.mouse_image).onDown = this.onDownMouseImage;
            UIEventListener.Get(this.mouse_image).onUp = this.onUpMouseImage;
            UIEventListener.Get(this.mouse_image).onClick = this.OnMouseImageClick;
            UIEventListener.Get(this.btn_equip_gh).onClick = ChangeHero;
            UIEventListener.Get(this.Button_question).onClick = OnQuestonHandler;
            // A fresh copy of i is taken per iteration because a C# for-loop variable is shared by
            // all lambdas; without it every button would pass the final count.
            for (int i = 0; i < this._btnList.Count; i++)
            {
                var index = i;
                UIEventListener.Get(this._btnList[index]).onClick = (go) => this.ClickHandler(index);
            }
            // The effect object raises "effect_stop" when it finishes, which is what moves a
            // successful rebirth on to the rewards display.
            SuperFunction.Instance.AddEventListener(this.eff_fighter_revivie, "effect_stop", this.EffectStop);
        }

        /// <summary>
        /// Opens the rules panel with the text loaded from the "rule_reborn" key.
        /// </summary>
        private void OnQuestonHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIRuleModel model = new UIRuleModel();
            model.ruleStr = TextCsv.Load("rule_reborn");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
        }

        /// <summary>
        /// Second half of the success flow begun in SuccBack: it hides the effect, reopens both
        /// raycasters under the same "SuccBack" key used to close them, then shows the rewards.
        /// </summary>
        private void EffectStop(SuperEvent se)
        {
            this.eff_fighter_revivie.SetActive(false);
            SuperGraphicRaycast.SetIsOpen(true, "SuccBack");
            SuperRaycast.SetIsOpen(true, "SuccBack");
            // With no stored reply (for example after Close cleared it) only the input is restored
            // and no panel opens.
            if (this._rtc != null)
            {
                List<ItemData> items = new List<ItemData>();
                foreach (var itemStruct in this._rtc.items)
                {
                    items.Add(new ItemData(itemStruct.item_id, itemStruct.num));
                }
                // Each currency amount in the reply is shown as an item under a fixed item id, and
                // only when positive, so zero amounts produce no entry.
                if (this._rtc.gold > 0)
                {
                    items.Add(new ItemData(4040001, this._rtc.gold));
                }
                if (this._rtc.genecoin > 0)
                {
                    items.Add(new ItemData(4220001, this._rtc.genecoin));
                }
                if (this._rtc.towercoin > 0)
                {
                    items.Add(new ItemData(4070001, this._rtc.towercoin));
                }
                if (this._rtc.areacoin > 0)
                {
                    items.Add(new ItemData(4080001, this._rtc.areacoin));
                }
                // Sorts by Frame, highest first; equal frames compare as 0, so their relative
                // order is not fixed.
                items.Sort((x, y) => { if (x.Frame == y.Frame) return 0; else if (x.Frame > y.Frame) return -1; else return 1; });
                UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                model.itemList = items;
                model.dataType = DataType.ITEM;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                // Cleared so a later stop event cannot show the same rewards twice.
                this._rtc = null;
            }
        }

        /// <summary>
        /// Success callback handed to the info panel; it blocks graphic and physics raycasts so
        /// nothing can be clicked until EffectStop reopens them under the same key.
        /// </summary>
        private void SuccBack(MsgPb.RetBorn rtc)
        {
            this._rtc = rtc;
            this.eff_fighter_revivie.SetActive(true);
            SuperGraphicRaycast.SetIsOpen(false, "SuccBack");
            SuperRaycast.SetIsOpen(false, "SuccBack");
        }

        /// <summary>
        /// A locked option only plays a sound and alerts its configured condition_desc text; an
        /// available one opens the info panel for that option and the current hero.
        /// </summary>
        private void ClickHandler(int index)
        {
            if (this._rebirthUnlock[index])
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                AlertPup.Instance().Alert(TextCsv.Load(StaticData.GetData<RebornObj>((int)this._rebirthEnums[index]).condition_desc));
            }
            else
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                // Any effect still playing is hidden before the info panel opens.
                if (this.eff_fighter_revivie.activeSelf)
                {
                    this.eff_fighter_revivie.SetActive(false);
                }
                HeroRebirthInfoViewModel model = new HeroRebirthInfoViewModel();
                model.Rebirth = this._rebirthEnums[index];
                model.heroData = this._selectHeroData;
                // InitUi is passed so the info panel can refresh lock states and colours after it
                // changes the hero.
                model.CallBack = this.InitUi;
                model.SuccBack = this.SuccBack;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.heroRebirthInfoView, model);
            }
        }

        /// <summary>
        /// Opens the hero picker with the current hero preselected and as the only entry in the
        /// embattle list.
        /// </summary>
        private void ChangeHero(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var model = new CardChangeModel();
            model.heroId = this._selectHeroData.ID;
            model.sortType = SortType.Default;
            model.AllEmbattleHeroIdList = new List<int>() { this._selectHeroData.ID };
            // The picked config id is resolved through HeroDataManager and stored on the view
            // model, which InitUi reads for its condition checks.
            model.GetHeroIdAction = (heroId) =>
            {
                var heroData = HeroDataManager.Instance.getHeroDataByConfigId(heroId);
                _hrvm.heroData = heroData;
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.CardChangeNew, model);
        }

        /// <summary>
        /// Order matters: the model must be cast and _selectHeroData set before the scene, role,
        /// prices and lock states are built, since all of them read it.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            this._hrvm = model as HeroRebirthViewModel;
            this.Image_tishi.SetActive(false);
            // Cancels a tip timer left from an earlier opening so it cannot hide the tip of the
            // new one.
            if (this._tweenid > 0)
            {
                SuperTween.Instance.Remove(_tweenid);
                this._tweenid = 0;
            }
            this._selectHeroData = this._hrvm.heroData;
            // initScene and initRole finish asynchronously through callbacks; SetPrice and InitUi
            // run at once.
            this.initScene();
            this.initRole();
            this.SetPrice();
            this.InitUi();
        }

        /// <summary>
        /// Price config is the first entry of obj.item as "itemId%count". For example "X%20" shows
        /// "20", in red if the bag holds fewer than 20 of item X, otherwise in the left colour for
        /// indices 0 to 2 and the right colour from index 3 on.
        /// </summary>
        private void SetPrice()
        {
            for (int i = 0; i < this._txtList.Count; i++)
            {
                var obj = StaticData.GetData<RebornObj>((int)this._rebirthEnums[i]);
                if (obj.item != null && obj.item.Length > 0)
                {
                    // No bounds check is made, so each entry must contain a '%' and a numeric id
                    // and count.
                    var str = obj.item[0].Split('%');
                    this._txtList[i].text = str[1];
                    this._txtList[i].enabled = false;
                    var haveNum = BagManager.Instance.GetItemDataByTid(int.Parse(str[0])).num;
                    if (haveNum < int.Parse(str[1]))
                        this._txtList[i].color = this._redColor;
                    else
                        this._txtList[i].color = (i >= 3) ? this._rightColor : this._leftColor;
                    this._txtList[i].enabled = true;
                    var itemObj = StaticData.GetData<ItemObj>(int.Parse(str[0]));
                    // Sets the price icon to the configured icon of the cost item.
                    TextureUtil.SetImageWithPng(this._iconMoneyList[i], itemObj.item_icon, GameUIPath.GoodsIcon);

                }
                else
                {
                    this._txtList[i].gameObject.SetActive(false);
                    this._iconMoneyList[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Works out each option's lock state from its RebornObj.condition entries, each
        /// "type%threshold", then updates the hero header.
        /// </summary>
        private void InitUi()
        {
            for (int i = 0; i < this._rebirthEnums.Length; i++)
            {
                var obj = StaticData.GetData<RebornObj>((int)this._rebirthEnums[i]);
                bool unlock = false;
                // Conditions are checked in order and the loop stops at the first unmet one, so
                // one failing condition is enough to lock the option. Example: hero quality 3 with
                // "1%5" gives 3 < 5, so the option is locked.
                foreach (var str in obj.condition)
                {
                    var s = str.Split('%');
                    // An unknown type leaves unlock unchanged; since the loop has stopped on any
                    // true value, that value is still false.
                    switch (s[0])
                    {
                        case "1":
                            unlock = this._hrvm.heroData.heroInfoAll.hero.quality < int.Parse(s[1]);
                            break;
                        case "2":
                            // Type 2 compares the sum of all gene imprint levels; with imprint
                            // levels 2, 3 and 4 the total is 9, so "2%10" locks the option.
                            int genLv = 0;
                            foreach (var imp in this._hrvm.heroData.heroInfoAll.gene.imprint)
                            {
                                genLv += imp.level;
                            }
                            unlock = genLv < int.Parse(s[1]);
                            break;
                        case "3":
                            unlock = this._hrvm.heroData.heroInfoAll.hero.level < int.Parse(s[1]);
                            break;
                        // Type 4 sums Level only over equipment whose Type is not above
                        // EquipType.nb; a hero with no entry in HeroEquips counts as not meeting
                        // the condition.
                        case "4":
                            if (EquipManager.Instance.HeroEquips.ContainsKey(this._hrvm.heroData.ID))
                            {
                                var heroEquips = EquipManager.Instance.HeroEquips[this._hrvm.heroData.ID];
                                int equipLv = 0;
                                for (int j = 0; j < heroEquips.Count; j++)
                                {
                                    if (heroEquips[j].Type > MsgPb.EquipType.nb)
                                        continue;
                                    equipLv += heroEquips[j].Level;
                                }
                                unlock = equipLv < int.Parse(s[1]);
                            }
                            else
                                unlock = true;
                            break;
                        // Types 5 and 6 check one item by fixed list index, 3 and 4 respectively,
                        // so that hero's list must hold at least that many items.
                        case "5":
                            if (EquipManager.Instance.HeroEquips.ContainsKey(this._hrvm.heroData.ID))
                            {
                                var heroEquips = EquipManager.Instance.HeroEquips[this._hrvm.heroData.ID];
                                var equip = heroEquips[3];
                                unlock = equip.Level < int.Parse(s[1]);
                            }
                            else
                                unlock = true;
                            break;
                        case "6":
                            if (EquipManager.Instance.HeroEquips.ContainsKey(this._hrvm.heroData.ID))
                            {
                                var heroEquips = EquipManager.Instance.HeroEquips[this._hrvm.heroData.ID];
                                var equip = heroEquips[4];
                                unlock = equip.Level < int.Parse(s[1]);
                            }
                            else
                                unlock = true;
                            break;
                        // Type 7 compares the sum of Star over all of the hero's equipment.
                        case "7":
                            if (EquipManager.Instance.HeroEquips.ContainsKey(this._hrvm.heroData.ID))
                            {
                                var heroEquips = EquipManager.Instance.HeroEquips[this._hrvm.heroData.ID];
                                int star = 0;
                                for (int j = 0; j < heroEquips.Count; j++)
                                {
                                    star += heroEquips[j].Star;
                                }
                                unlock = star < int.Parse(s[1]);
                            }
                            else
                                unlock = true;
                            break;
                        default:
                            break;
                    }
                    if (unlock)
                        break;
                }
                this._rebirthUnlock[i] = unlock;
                this._nameTxtList[i].enabled = false;
                this._txtList[i].enabled = false;
                // Locked options get the grey mask, grey text and a lock image in place of their
                // icon; available ones go back to the left or right colour split at index 3.
                if (unlock)
                {
                    this._btnList[i].SetGaryMask(1);
                    this._iconMoneyList[i].SetGaryMask(1);
                    this._nameTxtList[i].color = this._garyColor;
                    this._txtList[i].color = this._garyColor;
                    this._iconList[i].SetActive(false);
                    this._suoList[i].SetActive(true);
                }
                else
                {
                    this._btnList[i].SetGaryMask(0);
                    this._iconMoneyList[i].SetGaryMask(0);
                    this._nameTxtList[i].color = (i >= 3) ? this._rightColor : this._leftColor;
                    this._txtList[i].color = (i >= 3) ? this._rightColor : this._leftColor;
                    this._iconList[i].SetActive(true);
                    this._suoList[i].SetActive(false);
                }
                this._nameTxtList[i].enabled = true;
                this._txtList[i].enabled = true;
            }
            // The career icon name is built from heroObj.career.
            TextureUtil.SetImageWithPng(this.Image_shuxing, "hero_career_new_" + this._selectHeroData.heroObj.career, GameUIPath.Common);
            // Takes the tens digit of aptitude_color plus one: for 35, 35 / 10 = 3, 3 % 10 = 3,
            // plus 1 gives "head_4".
            TextureUtil.SetImageWithPng(this.Image_zizi, "head_" + (this._selectHeroData.heroObj.aptitude_color / 10 % 10 + 1), GameUIPath.Common);
            _selectHeroData.SetHeroName(this.Text_gdjmz);
            //show star num
            for (int i = 0; i < this._starList.Count; i++)
            {
                // The first star entries are shown, as many as the hero's star count, and the rest
                // are hidden.
                if (i < this._selectHeroData.heroInfoAll.hero.star)
                {
                    this._starList[i].SetActive(true);
                }
                else
                {
                    this._starList[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Requests the hero model asynchronously, with graphic raycasts closed under "addRole"
        /// until the model arrives.
        /// </summary>
        private void initRole()
        {
            Action<UIRole> callBack = (go) =>
            {
                // Input is reopened first so it comes back even when the view has closed and the
                // model is thrown away.
                SuperGraphicRaycast.SetIsOpen(true, "addRole");
                if (ModuleVoAssemble.heroRebirthView.State == UIState.CLOSED)
                {
                    go.Dispose();
                    return;
                }
                // Any earlier model is disposed before the new one replaces it, so reopening or
                // changing hero leaves a single model on screen.
                if (this._curRole != null)
                {
                    this._curRole.Dispose();
                    this._curRole = null;
                }
                go.gameObject.SetActive(true);
                this._curRole = go;
                this._curRole.PlayAnim("idle");
                var roleController = go.GetComponent<RoleController>();
                roleController.heroObjConfigId = this._selectHeroData.heroObj.ID;
                roleController.initMyselfEffect();
                var cameraObj = StaticData.GetData<HeroCameraObj>(this._selectHeroData.heroObj.ID);
                // hero_rebirth holds nine floats per hero: position xyz, euler xyz and scale xyz,
                // in that order.
                float[] hero_rotation = cameraObj.hero_rebirth;
                Vector3 _position = new Vector3(hero_rotation[0], hero_rotation[1], hero_rotation[2]);
                Vector3 _rotation = new Vector3(hero_rotation[3], hero_rotation[4], hero_rotation[5]);
                Vector3 _scale = new Vector3(hero_rotation[6], hero_rotation[7], hero_rotation[8]);
                // Dragging starts from the configured rotation, so both the start yaw and the
                // current drag rotation are reset to it.
                _rotRole.Set(_rotation.x, _rotation.y, _rotation.z);
                _startRotationY = _rotation.y;
                _nowRoleRotation = _rotRole;
                this._curRole.transform.position = _position;
                this._curRole.transform.eulerAngles = _rotation;
                this._curRole.transform.localScale = _scale;
                // The world position set above is kept because SetParent gets false and so keeps
                // local values; the model ends up under the hero layer.
                this._curRole.gameObject.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                this.Text_tswz.text = TextCsv.Load(this._selectHeroData.heroObj.reborn_say);
                this.Image_tishi.SetActive(true);
                // Replaces any running tip timer, so the tip always stays visible for 4 seconds
                // after the latest model load.
                if (this._tweenid > 0)
                {
                    SuperTween.Instance.Remove(_tweenid);
                    this._tweenid = 0;
                }
                this._tweenid = SuperTween.Instance.DelayCall(4f, () =>
                {
                    this._tweenid = 0;
                    this.Image_tishi.SetActive(false);
                });
                UIRolePlayManager.Instance.PlayRole(this._selectHeroData.fashionData, this._curRole);
            };
            SuperGraphicRaycast.SetIsOpen(false, "addRole");
            RoleFactory.Instance.GetUIRole(this._selectHeroData.ModelObj, callBack, true);
        }

        /// <summary>
        /// Gets the rebirth rotate scene from the pool; LoadSceneOk receives it.
        /// </summary>
        private void initScene()
        {
            MainGamePool.Instance.GetHeroRotateScene(RotateSceneType.Rebirth, LoadSceneOk);
        }


        /// <summary>
        /// Throws the scene away if the view closed while it loaded; otherwise places it under the
        /// main layer, resets the base rotation and moves the camera.
        /// </summary>
        private void LoadSceneOk(GameObject go)
        {
            if (ModuleVoAssemble.heroRebirthView.State == UIState.CLOSED)
            {
                GameObject.Destroy(go);
                return;
            }
            go.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
            this._heroBgScene = go;
            this._startBottomRotationY = 0;
            this._nowBottomRotation = new Vector3(270, 0, 0);
            this.SetMainCamera();
        }


        /// <summary>
        /// Camera pose comes from CommonObj 1: indices 0 to 2 are position, 3 to 5 euler angles and
        /// 6 the field of view; nothing happens when there is no main camera.
        /// </summary>
        void SetMainCamera()
        {
            if (Camera.main != null)
            {
                var cameraObj = StaticData.GetData<CommonObj>(1);
                Camera.main.transform.position = new Vector3(cameraObj.HeroRebirthView_camera[0], cameraObj.HeroRebirthView_camera[1], cameraObj.HeroRebirthView_camera[2]);
                Camera.main.transform.eulerAngles = new Vector3(cameraObj.HeroRebirthView_camera[3], cameraObj.HeroRebirthView_camera[4], cameraObj.HeroRebirthView_camera[5]);
                CameraTool.SetCameraFieldOfView(Camera.main, cameraObj.HeroRebirthView_camera[6]);
            }
        }

        /// <summary>
        /// Saves the press x position and the model's current yaw, so a new drag continues from
        /// where the last one left off.
        /// </summary>
        void onDownMouseImage(GameObject go)
        {
            this._mouseDownX = Input.mousePosition.x;
            if (this._curRole != null)
            {
                this._startRotationY = this._curRole.transform.eulerAngles.y;
            }
            this._mouseIsDown = true;
        }
        void onUpMouseImage(GameObject go)
        {
            this._mouseIsDown = false;
        }

        void OnMouseImageClick(GameObject go)
        {
            if (this._selectHeroData != null)
            {
            }
        }

        /// <summary>
        /// While the mouse is held, the yaw is the start yaw minus 0.8 degrees per pixel of
        /// horizontal movement: dragging 100 pixels right turns the model 80 degrees lower than at
        /// press time.
        /// </summary>
        void Update()
        {
            if (this._mouseIsDown)
            {
                float mouseUpX = Input.mousePosition.x;
                float distanceX = mouseUpX - this._mouseDownX;
                if (this._curRole != null)
                {
                    this._nowRoleRotation.y = this._startRotationY - distanceX * 0.8f;
                    this._curRole.transform.eulerAngles = this._nowRoleRotation;
                    // The base rotation is worked out with the same factor, but it is only stored
                    // here.
                    this._nowBottomRotation.y = this._startBottomRotationY - distanceX * 0.8f;
                }
            }
        }

        /// <summary>
        /// Clearing _rtc stops a later effect stop event from opening the rewards panel after the
        /// view has closed.
        /// </summary>
        public override void Close()
        {
            base.Close();
            this.eff_fighter_revivie.SetActive(false);
            this._rtc = null;
            UIRolePlayManager.Instance.Dispose();
            if (this._curRole != null)
            {
                this._curRole.Dispose();
                this._curRole = null;
            }
            if (this._heroBgScene != null)
            {
                // The scene goes back to the pool instead of being destroyed, matching the pooled
                // get in initScene.
                MainGamePool.Instance.RecicleRotateScene();
                this._heroBgScene = null;
            }
        }
    }
}
