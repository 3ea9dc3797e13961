/*
 * Wraps a SuperList of every hero for picking one, plus a cell type whose red dot comes from
 * HeroRedHot.GetStarStone. A cell click selects that hero and raises OnHeroSelected, while
 * SelectHero selects without raising it. Until Start has run, the list calls only store the
 * requested hero, and Start then builds the list and applies that hero.
 */
using Assets.Scripts.lib.superList;
using game.data;
using System;
using System.Collections.Generic;
using UnityEngine;
using utils;
using jalvonia.game.common.manager;

namespace game.modules.hero
{
    public class HeroXingYunHeroListControl : MonoBehaviour
    {
        [UIChildAttribute("Image_grade_frame6")]
        public SuperList HeroList;
        /// <summary>
        /// Set in Start, after the list is initialised; until then ResetHeroList does nothing and
        /// SelectHero only stores the hero.
        /// </summary>
        private bool Started;

        private List<HeroData> _listdata;
        private int _curIndex;
        public event Action<HeroData> OnHeroSelected;
        public HeroData CurrentSelectedHero { get; private set; }
        void Awake()
        {
            this.InitAllChildren();
            HeroList.CellClickIndexHandle = SelectListHandler;
        }

        /// <summary>
        /// index comes from a cell click and must be within _listdata.
        /// </summary>
        void SelectListHandler(int index)
        {
            _curIndex = index;

            var hero = _listdata[_curIndex];
            CurrentSelectedHero = hero;
            HeroList.SetSelectedIndex(_curIndex);
            if (OnHeroSelected != null)
            {
                OnHeroSelected(hero);
            }
        }

        void Start()
        {
            HeroList.Init<HeroXingYunListCell>();
            Started = true;
            ResetHeroList();
            // Applies a hero stored by SelectHero before Start ran; if none was stored, heroData
            // is null and the ID lookup throws.
            SelectHero(CurrentSelectedHero);
        }

        public void ResetHeroList()
        {
            if (Started)
            {
                // Reads the manager's current hero list every time, so heroes added since the last
                // call appear.
                var newHeroDataList = HeroDataManager.Instance.HeroDataList;
                _listdata = newHeroDataList;
                HeroList.SetData(newHeroDataList);
            }
        }
        public void RefreshRedDot()
        {
            if (HeroList != null)//打开界面之后部分属性也会有变化（升星等），导致星印界面也会变化，导致报错。
            {
                HeroList.RefreshRedDot();
            }
        }
        /// <summary>
        /// If the hero is not in the list, _curIndex is left at -1 and nothing is selected.
        /// </summary>
        public void SelectHero(HeroData heroData)
        {
            if (Started)
            {
                _curIndex = -1;
                for (int i = 0; i < _listdata.Count; ++i)
                {
                    // Heroes are matched by ID rather than by reference, so an outdated HeroData
                    // object for the same hero still matches.
                    if (_listdata[i].ID == heroData.ID)
                    {
                        _curIndex = i;
                        break;
                    }
                }
                if (_curIndex != -1)
                {
                    CurrentSelectedHero = _listdata[_curIndex];
                    HeroList.SetSelectedIndex(_curIndex);
                    HeroList.DisplayIndex(_curIndex);
                }
            }
            else
            {
                // Stored for Start to apply once the list exists.
                CurrentSelectedHero = heroData;
            }
        }
    }

    public class HeroXingYunListCell : HeroCultivateListCell
    {

        /// <summary>
        /// The red dot reflects this cell's hero's stone state, as reported by
        /// HeroRedHot.GetStarStone.
        /// </summary>
        protected override bool CheckRedDot()
        {
            return HeroRedHot.GetStarStone(_heroData);
        }
    }
}
