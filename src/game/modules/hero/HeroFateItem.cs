using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.modules.fashion;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero
{
    /// <summary>
    /// 缘分item
    /// </summary>
    public class HeroFateItem : SuperListCell
    {
        /// <summary>
        /// The fate definition selected by the item's index into the hero's fate list.
        /// </summary>
        private HeroFateObj _fateObj;
        private HeroFateItemData _itemDate;
        private Text _textFateName;
        private Text _textFateDesc;
        private SuperList _itemList;
        /// <summary>
        /// Reused across SetData calls and handed to the inner SuperList as its data.
        /// </summary>
        private List<HeroFateItemIconData> _fateItemIconDateList = new List<HeroFateItemIconData>();

        /// <summary>
        /// Looks up the name text, the description text and the inner list by child name once,
        /// before any SetData.
        /// </summary>
        void Awake()
        {
            _textFateName = PublicTools.FindChild(gameObject, "Text_fate_name").GetComponent<Text>();
            _textFateDesc = PublicTools.FindChild(gameObject, "Text_fate_desc").GetComponent<Text>();
            _itemList = PublicTools.FindChild(gameObject, "Panel_fateitem_list").GetComponent<SuperList>();
        }

        public override bool SetData(object _data)
        {
            base.SetData(_data);

            // Requires dch to be a HeroFateItemData whose index is valid for heroObj.fate, because
            // both are dereferenced without a check.
            _itemDate = dch as HeroFateItemData;
            _fateObj = StaticData.GetData<HeroFateObj>(_itemDate.heroData.heroObj.fate[_itemDate.index]);
            // Cleared first so a second SetData call does not append to the previous entries.
            _fateItemIconDateList.Clear();
            // Builds one icon entry per collect_target; each entry carries the shared view, hero
            // and fate plus its own position i.
            for (int i = 0; i < _fateObj.collect_target.Length; i++)
            {
                HeroFateItemIconData fateItemIconData = new HeroFateItemIconData();
                fateItemIconData.heroView = _itemDate.heroView;
                fateItemIconData.heroObj = _itemDate.heroData.heroObj;
                fateItemIconData.HeroFateObj = _fateObj;
                fateItemIconData.index = i;
                _fateItemIconDateList.Add(fateItemIconData);
            }
            _itemList.SetData<HeroFateItemIconData>(_fateItemIconDateList);
            // Turns off scrolling on the inner list after it has been filled.
            PublicTools.FindChild(gameObject, "Panel_fateitem_list").GetComponent<SuperScrollRect>().enabled = false;
            RefreshText();
            return false;
        }

        #region --Method

        private void RefreshText()
        {
            string fateName = TextCsv.Load(_fateObj.fate_name);
            // Finished fates use one colour string and unfinished fates another; the description
            // is built separately by the manager.
            if (HeroFateDataManager.Instance.IsFateFinish(_fateObj.ID))
            {
                _textFateName.text = HeroFateDataManager.Instance.GetContainColorString(fateName, "B5F1FFFF");
            }
            else
            {
                _textFateName.text = HeroFateDataManager.Instance.GetContainColorString(fateName, "808080FF");
            }

            _textFateDesc.text = HeroFateDataManager.Instance.GetContainColorFateDecs(_fateObj.ID);
        }

        #endregion
    }
}
