/*
 * Lists a hero's fate entries in a SuperList, building one HeroFateItemData per element of
 * heroObj.fate and tagging each with the HeroView given to Init.
 */
using System.Collections.Generic;
using game.data;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.publicTools;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero
{
    public class HeroFateSubView : HeroSubViewBase
    {
        HeroView _heroView;
        SuperList _itemList;
        private HeroData _currenHeroDate;
        private HeroData _lastDisableHeroData;

        /// <summary>
        /// Reused across SetData calls; it is cleared and refilled, not replaced.
        /// </summary>
        private List<HeroFateItemData> _fateItemDateList = new List<HeroFateItemData>();

        private void Awake()
        {
            _itemList = PublicTools.FindChild(gameObject, "Panel_fate_list").GetComponent<SuperList>();
        }

        public override void Init(HeroView view)
        {
            base.Init(view);
            _heroView = view;
        }

        public override void RefreshView()
        {
            base.RefreshView();
        }

        /// <summary>
        /// Init should run first so that _heroView is set; otherwise each item's heroView is null.
        /// </summary>
        public override void SetData(HeroData data)
        {
           
            base.SetData(data);
            _currenHeroDate = data;
            _fateItemDateList.Clear();
            for (int i = 0; i < data.heroObj.fate.Length; i++)
            {
                HeroFateItemData fateItemDate = new HeroFateItemData();
                fateItemDate.heroView = _heroView;
                fateItemDate.heroData = data;
                fateItemDate.index = i;
                _fateItemDateList.Add(fateItemDate);
            }
            _itemList.SetData(_fateItemDateList);
            
        }

        /// <summary>
        /// On re-enable the list is rebuilt only when the hero shown before disabling is still the
        /// current one; a first enable, with nothing recorded yet, does nothing.
        /// </summary>
        void OnEnable()
        {
            if (_lastDisableHeroData != null && _lastDisableHeroData == _currenHeroDate)
            {
                this.SetData(_lastDisableHeroData);
            }
        }
        void OnDisable()
        {
            _lastDisableHeroData = _currenHeroDate;
        }
    }
}
