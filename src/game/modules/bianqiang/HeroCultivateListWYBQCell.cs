/*
 * Adapts the shared hero cultivation cell for the strengthening page. Instead of acting on taps
 * itself, it raises OnClicked, and its red dot is decided by a callback set by the owning page.
 */
using game.modules.hero;
using game.data;
using UnityEngine.EventSystems;
using System;
using jalvonia.game.common.manager;
using Assets.Scripts.utils;

namespace game.modules.bianqiang
{
	public class HeroCultivateListWYBQCell : HeroCultivateListCell
    {
        public Func<game.data.HeroData, bool> CheckShowRedDot;

    	public event Action<HeroCultivateListWYBQCell, HeroData> OnClicked;
		public HeroData GetData()
		{
			return _heroData;
		}
		/// <summary>
		/// After the base cell fills in the hero, the battle icon is hidden and selection is
		/// cleared, so a reused cell starts unselected.
		/// </summary>
		public override bool SetData(object _data)
		{
			var ret = base.SetData(_data);
			Image_hero_icon_battle.SetActive(false);
			SetSelected(false);
			return ret;
		}
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (OnClicked != null)
            {
                OnClicked(this, _heroData);
            }
        }
        protected override bool CheckRedDot()
        {
            // With no callback set, no dot is shown.
            return (CheckShowRedDot != null && CheckShowRedDot(_heroData));
        }

        public void SetRedDot(bool show)
        {
            RedDotCreater.Instance.SetRedDotState(show, gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
        }
    }
}
