/*
 * Shows the card library: one scrollable SuperList of owned heroes, fragments of heroes not yet
 * owned, and unowned heroes from the static table, filtered by five career tabs. Awake finds the
 * tab, arrow and list objects, wires their clicks and subscribes refreshUI to the
 * "CARD_LIBRARY_REFRESH" event. It also compares today's server day of month with the stored one
 * to set the static IsFirstLoginTheSameDay flag. Open restores the tab from
 * CardLibraryModel.selectCareer and calls refreshUI, which rebuilds _heroOrDebrisList through
 * sortHeroOrDebrisList and then filters it in showHeroList. Open then scrolls to a requested item,
 * to an index or to a guide target. showHeroList writes into _cardLibraryModel, so it relies on
 * Open having assigned the model first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using game.common.manager;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.localData;
using game.common;
using game.common.timer;
using game.common.info.data;
using game.common.ui.events;
using game.data;
using game.modules.hero;
using Assets.Scripts.lib;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using DG.Tweening;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

namespace game.modules.card
{
    public class CardLibraryView : ViewBase
    {
        /// <summary>
        /// Stores only the day of the month, such as 17, not a full date. The new modifier hides an
        /// inherited member of the same name.
        /// </summary>
        private new const string localKey = "CARD_CELL_REDDOT_DATE";

        private CardLibraryModel _cardLibraryModel;

        /// <summary>
        /// Each career tab has a normal object that takes the click and a select object that shows
        /// the highlight; hideAllTab plus one tab handler leave exactly one select object visible.
        /// </summary>
        private GameObject all_normal;
        private GameObject all_select;
        private GameObject attack_normal; //攻击
        private GameObject attack_select;
        private GameObject defence_normal; //防御
        private GameObject defence_select;
        private GameObject help_normal; //辅助
        private GameObject help_select;
        private GameObject control_normal; //控制
        private GameObject control_select;

        private GameObject Image_card_arrows_left;
        private GameObject Image_card_arrows_right;
        private SuperList _card_super_list;
        /// <summary>
        /// Set true by Awake when no day is stored yet or the stored day differs from today's; Open
        /// sets it back to false. Being static, it is shared by every instance.
        /// </summary>
        public static bool IsFirstLoginTheSameDay = false;//当前是否第一次进当天的卡库
        /// <summary>
        /// Career filter index: 0 means all, and 1 to 4 match the attack, defence, help and control
        /// tabs and their handlers.
        /// </summary>
        private int _heroCareer;
        /// <summary>
        /// Tab starting state: all_normal is hidden and all_select is left active, while the other
        /// four select objects are hidden, so the all tab shows as chosen until Open applies the
        /// model's career.
        /// </summary>
        private void Awake()
        {
            all_normal = PublicTools.FindChild(gameObject, "Panel_card_qb_normal");
            all_normal.SetActive(false);
            UIEventListener.Get(all_normal).onClick = click_all_normal;
            all_select = PublicTools.FindChild(gameObject, "Panel_card_qb_select");

            attack_normal = PublicTools.FindChild(gameObject, "Panel_card_gj_normal");
            UIEventListener.Get(attack_normal).onClick = click_attack_normal;
            attack_select = PublicTools.FindChild(gameObject, "Panel_card_gj_select");
            attack_select.SetActive(false);

            defence_normal = PublicTools.FindChild(gameObject, "Panel_card_fy_normal");
            UIEventListener.Get(defence_normal).onClick = click_defence_normal;
            defence_select = PublicTools.FindChild(gameObject, "Panel_card_fy_select");
            defence_select.SetActive(false);

            help_normal = PublicTools.FindChild(gameObject, "Panel_card_fz_normal");
            UIEventListener.Get(help_normal).onClick = click_help_normal;
            help_select = PublicTools.FindChild(gameObject, "Panel_card_fz_select");
            help_select.SetActive(false);

            control_normal = PublicTools.FindChild(gameObject, "Panel_card_kz_normal");
            UIEventListener.Get(control_normal).onClick = click_control_normal;
            control_select = PublicTools.FindChild(gameObject, "Panel_card_kz_select");
            control_select.SetActive(false);

            Image_card_arrows_left = PublicTools.FindChild(gameObject, "Image_card_arrows_left");
            UIEventListener.Get(Image_card_arrows_left).onClick = clickLeftArrow;
            Image_card_arrows_right = PublicTools.FindChild(gameObject, "Image_card_arrows_right");
            UIEventListener.Get(Image_card_arrows_right).onClick = clickRightArrow;

            _card_super_list = PublicTools.FindChild(gameObject, "Image_card").GetComponent<SuperList>();
           
            // Any publisher of this event makes the view rebuild and refilter its whole list
            // through refreshUI.
            EventBus.Instance.Add("CARD_LIBRARY_REFRESH", refreshUI);

            // Only the day of the month is compared, so a stored 17 against a current day of 18
            // marks a first visit and overwrites the stored value with 18.
            var nowDay = TimeUtils.GetTime(ServerTime.Instance.GetTime()).Day;
            if (!LocalAccountServerData.HasKey(localKey))
            {
                IsFirstLoginTheSameDay = true;
                LocalAccountServerData.SetInt(localKey, nowDay);
            }
            else
            {
                if (nowDay != LocalAccountServerData.GetInt(localKey))
                {
                    IsFirstLoginTheSameDay = true;
                    LocalAccountServerData.SetInt(localKey, nowDay);
                }
            }
            // The hero IDs in this list, read from CommonObj record 1, are kept out of every
            // section of the library.
            hero_showoff = StaticData.GetData<CommonObj>(1).hero_show_off.ToList();
        }

        /// <summary>
        /// Moves the list's start five entries back from showIndex; with showIndex 12 it asks
        /// DisplayIndex for 7.
        /// </summary>
        private void clickLeftArrow(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            _card_super_list.DisplayIndex(_card_super_list.showIndex - 5);
        }

        /// <summary>
        /// Moves the list's start five entries forward; with showIndex 12 it asks DisplayIndex for
        /// 17.
        /// </summary>
        private void clickRightArrow(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            _card_super_list.DisplayIndex(_card_super_list.showIndex + 5);
        }

        /// <summary>
        /// All five tab handlers follow the same order: play sound 5, reset every tab, highlight
        /// the clicked one, then filter by its career number.
        /// </summary>
        private void click_all_normal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            hideAllTab();
            all_normal.SetActive(false);
            all_select.SetActive(true);
            showHeroList(0);
        }

        private void click_attack_normal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            hideAllTab();
            attack_normal.SetActive(false);
            attack_select.SetActive(true);
            showHeroList(1);
        }

        private void click_defence_normal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            hideAllTab();
            defence_normal.SetActive(false);
            defence_select.SetActive(true);
            showHeroList(2);
        }

        private void click_help_normal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            hideAllTab();
            help_normal.SetActive(false);
            help_select.SetActive(true);
            showHeroList(3);
        }

        private void click_control_normal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            hideAllTab();
            control_normal.SetActive(false);
            control_select.SetActive(true);
            showHeroList(4);
        }

        /// <summary>
        /// Filled in Awake; sortHeroOrDebrisList skips these IDs and removes any entries that match
        /// them.
        /// </summary>
        List<int> hero_showoff = new List<int>();

        /// <summary>
        /// The list currently handed to SuperList. Open searches it when scrolling to a requested
        /// item, so its indices match what is displayed.
        /// </summary>
        private List<object> _showHeroDataList = new List<object>();

        /// <summary>
        /// Records the career in the model so a later Open restores the same tab. Career 0 shows
        /// _heroOrDebrisList itself, the same instance and not a copy. Any other value builds a new
        /// list keeping the entries whose hero career equals it; a value with no matching heroes
        /// yields an empty list.
        /// </summary>
        private void showHeroList(int heroCareer)
        {
            _heroCareer = heroCareer;
            _cardLibraryModel.selectCareer = _heroCareer;

            if (heroCareer == 0)
            {
                _showHeroDataList = _heroOrDebrisList;
                _card_super_list.SetData(_heroOrDebrisList);
            }
            else
            {
                var careerHeroOrDebrisList = new List<object>();

                for (var i = 0; i < _heroOrDebrisList.Count; i++)
                {
                    // Entries are either owned or unowned HeroData or fragment ItemData. A
                    // fragment is matched through the HeroObj that its itemObj.use_result points
                    // to.
                    var heroData = _heroOrDebrisList[i] as HeroData;
                    var debrisData = _heroOrDebrisList[i] as ItemData;
                    if (heroData != null)
                    {
                        if (heroData.heroObj.career == heroCareer)
                        {
                            careerHeroOrDebrisList.Add(_heroOrDebrisList[i]);
                        }
                    }
                    else
                    {
                        var heroObj = StaticData.GetData<HeroObj>(debrisData.itemObj.use_result);
                        if (heroObj.career == heroCareer)
                        {
                            careerHeroOrDebrisList.Add(_heroOrDebrisList[i]);
                        }
                    }
                }

                _showHeroDataList = careerHeroOrDebrisList;
                _card_super_list.SetData(careerHeroOrDebrisList);
            }
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        //对已有英雄碎片进行排序
        private void sortHeroOrDebrisList()
        {
            // Every hero ID seen as an owned hero or as a fragment goes here, so the unowned
            // section further down lists only heroes the player has in neither form.
            var itemIDOfAllHeroDataAndDebris = new List<int>();

            //排序[碎片已满但没有该英雄的] , [碎片未满但没有该英雄的]
            var heroDebrisList = BagManager.Instance.GetItemListByBigTypeAndSmallType(BagBigType.Debris, 1);

            // Orders fragments by their hero's aptitude from high to low, so aptitude 5 comes
            // before 3. Equal aptitudes compare as 0, so their relative order is not fixed.
            heroDebrisList.Sort((a, b) =>
            {
                var aHeroObj = StaticData.GetData<HeroObj>(a.itemObj.use_result);
                var bHeroObj = StaticData.GetData<HeroObj>(b.itemObj.use_result);
                if (aHeroObj.aptitude < bHeroObj.aptitude) return 1;
                if (aHeroObj.aptitude == bHeroObj.aptitude) return 0;
                else return -1;
            });

            // Final order of _heroOrDebrisList: full fragments, heroes with a formation position,
            // other owned heroes, partial fragments, and then unowned heroes; hidden IDs are
            // removed last.
            var fullDebrisList = new List<ItemData>();
            var notFullDebrisList = new List<ItemData>();

            for (var i = 0; i < heroDebrisList.Count; i++)
            {
                var itemData = heroDebrisList[i];
                var heroObj = StaticData.GetData<HeroObj>(itemData.itemObj.use_result);
                // fragment_compound is the number of fragments needed. With 30 needed, holding 30
                // or more counts as full and 29 counts as partial.
                var compoundNum = heroObj.fragment_compound;
                var itemDataNum = itemData.num;

                //添加到itemID列表
                if (!itemIDOfAllHeroDataAndDebris.Contains(heroObj.ID))
                {
                    itemIDOfAllHeroDataAndDebris.Add(heroObj.ID);
                }

                //添加碎片
                if (HeroDataManager.Instance.HeroDataDic.ContainsKey(heroObj.ID)) continue;

                // Fragments of heroes already in HeroDataDic were skipped by the continue above,
                // so both lists hold fragments only for heroes the player does not own.
                if (itemDataNum >= compoundNum)
                {
                    fullDebrisList.Add(itemData);
                }
                else
                {
                    notFullDebrisList.Add(itemData);
                }
            }

            for (var i = 0; i < fullDebrisList.Count; i++)
            {
                _heroOrDebrisList.Add(fullDebrisList[i]);
            }

            //排序 [已上阵英雄] , [未上阵英雄]

            var heroDataList = HeroDataManager.Instance.HeroDataList;
            for (var i = 0; i < heroDataList.Count; i++)
            {
                // Runs for every owned hero before the sort below, which compares SaveFightPower.
                heroDataList[i].ResetFightPower();

                //添加到itemID列表
                if (!itemIDOfAllHeroDataAndDebris.Contains(heroDataList[i].heroObj.ID))
                {
                    itemIDOfAllHeroDataAndDebris.Add(heroDataList[i].heroObj.ID);
                }
            }

            // Descending keys in turn: aptitude_color divided by 10 in integer division, so 43 and
            // 47 tie as 4; then quality, star, level and saved fight power.
            heroDataList.Sort((a, b) =>
            {
                if (a.heroObj.aptitude_color/10 < b.heroObj.aptitude_color/10) return 1;
                if (a.heroObj.aptitude_color/10 != b.heroObj.aptitude_color/10) return -1;

                if (a.GetQuality() < b.GetQuality()) return 1;
                if (a.GetQuality() != b.GetQuality()) return -1;

                if (a.Star < b.Star) return 1;
                if (a.Star != b.Star) return -1;

                if (a.Level < b.Level) return 1;
                if (a.Level != b.Level) return -1;

                if (a.SaveFightPower < b.SaveFightPower) return 1;
                if (a.SaveFightPower != b.SaveFightPower) return -1;

                return 0;
            });

            var outHeroDataList = new List<HeroData>();
            var inHeroDataList = new List<HeroData>();

            for (var i = 0; i < heroDataList.Count; i++)
            {
                var heroData = heroDataList[i];
                // A result of -1 sends the hero to inHeroDataList and any other position to
                // outHeroDataList. outHeroDataList is appended first, so heroes holding a position
                // lead this section and each part keeps the sorted order.
                if (EmbattleDataManager.Instance.GetPosByHeroID(heroData.heroObj.ID) == -1)
                {
                    inHeroDataList.Add(heroData);
                }
                else
                {
                    outHeroDataList.Add(heroData);
                }
            }

            for (var i = 0; i < outHeroDataList.Count; i++)
            {
                _heroOrDebrisList.Add(outHeroDataList[i]);
            }
            for (var i = 0; i < inHeroDataList.Count; i++)
            {
                _heroOrDebrisList.Add(inHeroDataList[i]);
            }

            for (var i = 0; i < notFullDebrisList.Count; i++)
            {
                _heroOrDebrisList.Add(notFullDebrisList[i]);
            }

            //根据基础表 , [未获得英雄]
            var notGetHeroList = new List<HeroData>();

            // Each static hero not collected above and not hidden gets a new HeroData(heroID) as a
            // placeholder for an unowned hero.
            var heroDic = StaticData.GetDic<HeroObj>();
            foreach (var heroID in heroDic.Keys)
            {
                if (!itemIDOfAllHeroDataAndDebris.Contains(heroID) && !hero_showoff.Contains(heroID))
                {
                    var heroData = new HeroData(heroID);
                    notGetHeroList.Add(heroData);
                }
            }

            // Unowned heroes are ordered by aptitude and then by star, both from high to low.
            notGetHeroList.Sort((a, b) =>
            {
                if (a.heroObj.aptitude < b.heroObj.aptitude) return 1;
                if (a.heroObj.aptitude != b.heroObj.aptitude) return -1;

                if (a.Star < b.Star) return 1;
                if (a.Star != b.Star) return -1;

                return 0;
            });

            for (var i = 0; i < notGetHeroList.Count; i++)
            {
                _heroOrDebrisList.Add(notGetHeroList[i]);
            }

            //隐藏的武将坐骑
            for (var i = _heroOrDebrisList.Count - 1; i >= 0; --i)
            {
                if (_heroOrDebrisList[i] is HeroData)
                {
                    if (hero_showoff.Contains((_heroOrDebrisList[i] as HeroData).ID))
                    {
                        _heroOrDebrisList.RemoveAt(i);
                    }
                }
                else if (_heroOrDebrisList[i] is ItemData)
                {
                    if (hero_showoff.Contains((_heroOrDebrisList[i] as ItemData).itemObj.use_result))
                    {
                        _heroOrDebrisList.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Makes SuperList.Init&lt;CardHeroCell&gt; run on the first Open only; later opens reuse
        /// the same cells.
        /// </summary>
        bool _hasShow;

        public override void Open(PanelModelBase model)
        {
            if (!_hasShow)
            {
                _card_super_list.Init<CardHeroCell>();
            }
            _hasShow = true;

            IsFirstLoginTheSameDay = false;
            _cardLibraryModel = model as CardLibraryModel;
            base.Open(model);

            // Restores the career stored in the model. A value outside 0 to 4 leaves every tab
            // unhighlighted, while showHeroList still filters by that value.
            _heroCareer = _cardLibraryModel.selectCareer;
            hideAllTab();
            if (_heroCareer == 0)
            {
                all_normal.SetActive(false);
                all_select.SetActive(true);
            }
            else if (_heroCareer == 1)
            {
                attack_normal.SetActive(false);
                attack_select.SetActive(true);
            }
            else if (_heroCareer == 2)
            {
                defence_normal.SetActive(false);
                defence_select.SetActive(true);
            }
            else if (_heroCareer == 3)
            {
                help_normal.SetActive(false);
                help_select.SetActive(true);
            }
            else if (_heroCareer == 4)
            {
                control_normal.SetActive(false);
                control_select.SetActive(true);
            }
            refreshUI(null);
            // The search covers the filtered list that DisplayIndex scrolls. If nothing
            // matches, the index stays 0.
            if (_cardLibraryModel.itemData != null)
            {
                var index = 0;
                for (var i = 0; i < _showHeroDataList.Count; i++)
                {
                    if (_showHeroDataList[i] is HeroData)
                    {
                        // A hero entry matches when its ID equals the hero that the requested
                        // fragment item turns into; a fragment entry matches on the same itemid.
                        if ((_showHeroDataList[i] as HeroData).heroObj.ID == _cardLibraryModel.itemData.itemObj.use_result)
                        {
                            index = i;
                            break;
                        }
                    }
                    else if (_showHeroDataList[i] is ItemData)
                    {
                        if ((_showHeroDataList[i] as ItemData).itemid == _cardLibraryModel.itemData.itemid)
                        {
                            index = i;
                            break;
                        }
                    }
                }

                _card_super_list.DisplayIndex(index);
            }
            else if (_cardLibraryModel.selectIndex != -1)
            {
                // Starts the view two entries before the requested one, with 0 as the floor: 7
                // gives 5 and 1 gives 0.
                var index = _cardLibraryModel.selectIndex - 2 >= 0 ? _cardLibraryModel.selectIndex - 2 : 0;
                _card_super_list.DisplayIndex(index);
            }

            // During these two guide steps the list scrolls to the owned hero with ID 1016000. The
            // search runs over _heroOrDebrisList, which is the displayed list when the career is
            // 0, and falls back to index 0 when there is no match.
            if (Guide.isStart)
            {
                if (Guide.Instance.nowIndex == 10905 ||
                    Guide.Instance.nowIndex == 10907)
                {
                    int index = 0; 
                    for (var i = 0; i < _heroOrDebrisList.Count; i++)
                    {
                        if (_heroOrDebrisList[i] is HeroData)
                        {
                            if ((_heroOrDebrisList[i] as HeroData).heroObj.ID == 1016000)
                            {
                                index = i;
                                break;
                            }
                        }
                    }
                    _card_super_list.DisplayIndex(index);
                }
            }
        }

        /// <summary>
        /// The master list in display order; it is rebuilt on each refreshUI and filtered by
        /// showHeroList.
        /// </summary>
        private List<object> _heroOrDebrisList = new List<object>(); 
        
        /// <summary>
        /// Clearing is needed because sortHeroOrDebrisList only appends. With career 0 the shown
        /// list is this same instance, so it is refilled in place and then set on SuperList again.
        /// </summary>
        private void refreshUI(SimpleEvent e)
        {
            _heroOrDebrisList.Clear();
            sortHeroOrDebrisList();

            showHeroList(_heroCareer);
        }

        /// <summary>
        /// Disposes BigImageManager before the base class closes the view.
        /// </summary>
        public override void Close()
        {
            BigImageManager.Instance.Dispose();
            base.Close();
        }

        /// <summary>
        /// Puts all five tabs back to normal so the caller can highlight exactly one.
        /// </summary>
        private void hideAllTab()
        {
            all_select.SetActive(false);
            attack_select.SetActive(false);
            defence_select.SetActive(false);
            help_select.SetActive(false);
            control_select.SetActive(false);

            all_normal.SetActive(true);
            attack_normal.SetActive(true);
            defence_normal.SetActive(true);
            help_normal.SetActive(true);
            control_normal.SetActive(true);
        }
    }
}
