/*
 * Lists every StrongerLineupObj row as a recommended lineup. Each cell shows the lineup's name and
 * description, plus one head and name for each hero slot. Heads are greyed for heroes the player
 * does not own, and the grey state is refreshed whenever the cell is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using game.modules.hero;
using jalvonia.game.common.manager;
using DG.Tweening;
using game.data;
using Assets.Scripts.lib.superList;

namespace game.modules.bianqiang
{
	public class tjzrPage : MonoBehaviour {

		[UIChild("Panel_tjzr")]
		public SuperList zr;

		void Awake()
		{
			this.InitAllChildren();
		}
		
		void Start()
		{
			zr.Init<tuijianzhenrong>();
			var list = StaticData.GetList<StrongerLineupObj>();
			zr.SetData(list);
			zr.go.SetActive(false);
		}
	}

	public class tuijianzhenrong : Assets.Scripts.lib.superList.SuperListCell
	{
		private StrongerLineupObj Data;
		
		[UIList("Image_hero", 1, 6, false)]
		public List<GameObject> HeroHeads;
		public List<tjzrHeroHead> HeroHeadIcons;
		public List<Text> HeroNames;
		[UIChild("Text_name")]
		public Text txtName;
		[UIChild("Text_describe")]
		public Text txtDesc;
		
		/// <summary>
		/// HeroHeadIcons and HeroNames are filled together, one entry per Image_hero slot, so index
		/// i in both refers to the same slot.
		/// </summary>
		void Awake()
		{
			this.InitAllChildren();
			HeroHeadIcons = new List<tjzrHeroHead>();
			HeroNames = new List<Text>();
			for (int i = 0; i < HeroHeads.Count; i++)
			{
				var go = HeroHeads[i];
                // The head prefab goes under the slot's head_icon child, and the name label is
                // that slot's Text_hero_name child.
                var transform = go.transform.FindChild("head_icon");
				var hero = Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null);
				hero.transform.SetParent(transform, false);
                var hero_head = hero.AddComponent<tjzrHeroHead>();
                hero_head.SetIsNormalUse(false);
				HeroHeadIcons.Add(hero_head);

                var heroName = go.transform.FindChild("Text_hero_name");
				var heroNameTxt = heroName.GetComponent<Text>();
				HeroNames.Add(heroNameTxt);
			}
		}
		
		public override bool SetData(object _data)
		{
			// Data is stored before base.SetData and Refresh run; a value that is not a
			// StrongerLineupObj throws on this cast.
			Data = (StrongerLineupObj) _data;
			var ret = base.SetData(_data);
			Refresh();
			return ret;
		}

        /// <summary>
        /// Only the grey mask is redone here, so ownership changes appear when the list is shown
        /// again without a full refresh.
        /// </summary>
        void OnEnable()
        {
            RefreshGray();
        }

        void RefreshGray()
        {
            if (Data != null)
            {
                for (int i = 0; i < HeroHeadIcons.Count; i++)
                {
                    if (i < Data.hero.Length)
                    {
                        var have_hero = HeroDataManager.Instance.IsHaveHero(Data.hero[i]);
                        HeroHeadIcons[i].SetGrayMask(have_hero ? 0 : 1);
                    }
                }
            }
        }

		void Refresh()
		{
			if (Data != null)
			{
				txtName.text = TextCsv.Load(Data.name);
				txtDesc.text = TextCsv.Load(Data.desc);

				for (int i = 0; i < HeroHeadIcons.Count; i++)
				{
					// Slots beyond the lineup's hero count are hidden along with their names.
					if (i < Data.hero.Length)
					{
						HeroHeadIcons[i].gameObject.SetActive(true);
						HeroNames[i].gameObject.SetActive(true);

						HeroHeadIcons[i].SetData(Data.hero[i], 0);
                        HeroHeadIcons[i].SetZhiYe();
						var have_hero = HeroDataManager.Instance.IsHaveHero(Data.hero[i]);
						HeroHeadIcons[i].SetGrayMask(have_hero ? 0 : 1);

						// A HeroData is built from the hero id only to write the hero's name into
						// the slot label.
						var heroData = new HeroData(Data.hero[i]);
						heroData.SetHeroName(HeroNames[i]);
					}
					else
					{
						HeroHeadIcons[i].gameObject.SetActive(false);
						HeroNames[i].gameObject.SetActive(false);

					}
				}
			}
		}		
	}
}
