/*
 * Drives the strengthening page: a row of hero cells for the player's PVE lineup and a list of
 * strengthening tasks for the selected hero. The hero list is loaded and sorted once, then kept in
 * tmpHeroList until Clear empties it. Each selection runs every registered wybqUnit through Apply,
 * keeps those whose Filter is set, sorts them and passes them to wybqList. Cell red dots come from
 * the same calculation through ShowRedDot. After the cells are filled, AutoSelect picks which hero
 * to show.
 */
using UnityEngine;
using game.modules.hero;
using game.data;
using System.Collections.Generic;
using jalvonia.game.common.ui.tabButton;
using jalvonia.game.common.manager;
using DG.Tweening;
using Assets.Scripts.utils;
using System;
using utils;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.gameObjectFactory;

namespace game.modules.bianqiang
{
	public class bianqiangPage : MonoBehaviour {


		[UIList("Image_hero", 1, 6, false)]
		public List<GameObject> HeroHeads;
        public List<HeroCultivateListWYBQCell> HeroHeadIcons;

		[UIChild("Panel_wybq_list")]
		public SuperList wybqList;

		private HeroData currentSelected;

        private List<HeroData> tmpHeroList = new List<HeroData>();
        private List<wybqUnit> wybqs = new List<wybqUnit>();
        private List<wybqUnit> wybqShowList = new List<wybqUnit>();
        void Awake()
        {
            this.InitAllChildren();
            // One prefab instance is made per Image_hero slot; its cell forwards taps to
            // HeroOnClicked and asks ShowRedDot whether to show its dot.
            for (int i = 0; i < HeroHeads.Count; i++)
            {
                GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null);
                go.transform.SetParent(HeroHeads[i].transform, false);
                var tmp = go.AddComponent<HeroCultivateListWYBQCell>();
				tmp.OnClicked += HeroOnClicked;
				tmp.CheckShowRedDot = ShowRedDot;
                HeroHeadIcons.Add(tmp);
            }
        }
        /// <summary>
        /// Guards OnEnable. Unity calls OnEnable before Start, and the task units are registered
        /// only in Start, so the first fill and selection happen in Start.
        /// </summary>
        private bool Started = false;
        void Start()
        {
            wybqList.Init<wybqUIItem>();
            wybqList.go.SetActive(false);

            // Every unit is registered once here; RecalcShowList decides for each hero which units
            // are listed, and Sort sets their order.
            wybqs.Add(new EquipUpgrade());
            wybqs.Add(new EquipAwake());

            wybqs.Add(new HeroLevelup());
            wybqs.Add(new HeroQuality());
            wybqs.Add(new HeroStarLevel());
            wybqs.Add(new HeroSkillLevel());

            wybqs.Add(new HeroGene());
            wybqs.Add(new HeroQinRe());
            wybqs.Add(new HeroJiXianTuPo());
            wybqs.Add(new HeroXingShi());

            wybqs.Add(new HeroQianNeng());
            wybqs.Add(new HeroPhotoAlbum());

            OnPageSwtiched();
            AutoSelect();
            Started = true;
        }
        void OnEnable()
        {
            if (Started)
            {
                OnPageSwtiched();
                AutoSelect();
            }
        }

		private void HeroOnClicked(HeroCultivateListWYBQCell cell, HeroData obj)
		{
			for (int i = 0; i < HeroHeadIcons.Count; i++)
			{
				HeroHeadIcons[i].SetSelected(HeroHeadIcons[i] == cell);
				ShowTasks(obj);
			}
		}

        /// <summary>
        /// Matches by hero ID among active cells only. Other cells keep their selection state,
        /// which OnPageSwtiched sets to false beforehand.
        /// </summary>
        public void SelectHero(int hid)
        {
            for (int i = 0; i < HeroHeadIcons.Count; i++)
            {
                if (HeroHeadIcons[i].gameObject.activeSelf)
                {
                    var cell = HeroHeadIcons[i];
                    if (cell.GetData().ID == hid)
                    {
                        cell.SetSelected(true);
                        ShowTasks(cell.GetData());
                    }
                }
            }
        }

        private void ShowTasks(HeroData hd)
		{
            currentSelected = hd;
            RecalcShowList(hd);
            wybqList.SetData(wybqShowList);
		}
        /// <summary>
        /// wybqShowList is shared and rebuilt in place on every call, including the red-dot checks,
        /// so it holds the result for the last hero passed in.
        /// </summary>
        private void RecalcShowList(HeroData hd)
        {
            for (int i = 0; i < wybqs.Count; i++)
            {
                wybqs[i].Apply(hd);
            }
            wybqShowList.Clear();
            for (int i = 0; i < wybqs.Count; i++)
            {
                if (wybqs[i].Filter)
                {
                    wybqShowList.Add(wybqs[i]);
                }
            }
            wybqShowList.Sort();
        }

        public void Clear()
        {
            currentSelected = null;
            tmpHeroList.Clear();
        }

        public void OnPageSwtiched()
        {
            // Loaded only when empty, so reopening the page keeps the same hero order until Clear
            // runs; the comparer h2 - h1 puts larger values first.
            if (tmpHeroList.Count == 0)
            {
                var heroDataList = EmbattleDataManager.Instance.GetPveEmbattleHeroDataList();
                HeroDataManager.Instance.SortByPower(heroDataList, (h1, h2) => { return h2 - h1; });
                tmpHeroList.AddRange(heroDataList);
            }
            for (int i = 0; i < HeroHeadIcons.Count; i++)
            {
                if (i < tmpHeroList.Count)
                {
                    HeroHeadIcons[i].gameObject.SetActive(true);
                    HeroHeadIcons[i].SetData(tmpHeroList[i]);
                    HeroHeadIcons[i].SetSelected(false);
                    HeroHeadIcons[i].RefreshRedDot();
                }
                else
                {
                    HeroHeadIcons[i].gameObject.SetActive(false);
                    // If slot 0 is hidden, the lineup is empty, so the task list is shown for no
                    // hero.
                    if (i == 0)
                    {
                        ShowTasks(null);
                    }
                }
            }
        }

        /// <summary>
        /// True when any listed task for this hero has ShowReddot set; null gives false without
        /// touching the list.
        /// </summary>
        private bool ShowRedDot(HeroData heroData)
        {
            if(heroData == null)
            {
                return false;
            }
            RecalcShowList(heroData);
            for (int i = 0; i < wybqShowList.Count; i++)
            {
                if (wybqShowList[i].ShowReddot)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the current hero if the same object is still in the list. Otherwise it clears the
        /// selection and retries, which falls back to the first hero with a strengthening red dot
        /// and then to the first hero. With no heroes, nothing is selected.
        /// </summary>
        public void AutoSelect()
        {
            if (currentSelected != null)
            {
                for (int i = 0; i < tmpHeroList.Count; i++)
                {
                    if (currentSelected == tmpHeroList[i])
                    {
                        SelectHero(currentSelected.ID);
                        return;
                    }
                }
                currentSelected = null;
                AutoSelect();
            }
            else
            {
                for (int i = 0; i < tmpHeroList.Count; i++)
                {
                    if (tmpHeroList[i].ShowRedDotForBianQiang())
                    {
                        SelectHero(tmpHeroList[i].ID);
                        return;
                    }
                }
                if (tmpHeroList.Count > 0)
                {
                    SelectHero(tmpHeroList[0].ID);
                    return;
                }
            }
        }
    }
}
