/*
 * Formation slot cell for the guild boss lineup, built on the hero cultivate list cell. It starts
 * as an empty slot with an add icon and fills in a hero when given a formation item with a
 * positive hero id. A click raises ChangeHero with the slot's item.
 */
using Assets.Scripts.lib.eventBus;
using game.modules.hero;
using System;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using game.data;

namespace game.modules.guild.guildbosslevel
{
    public class WidgetGuildBossHeroCell :HeroCultivateListCell
    {
        /// <summary>
        /// Raised on click with the slot's formation item; without a subscriber the click does
        /// nothing.
        /// </summary>
        public event Action<MsgPb.formationitem> ChangeHero;

        /// <summary>
        /// Slot position given to the item created when an empty slot is clicked.
        /// </summary>
        public int Index
        {
            get;
            set;
        }

        protected override void Awake()
        {
            //任何时候的空位点击后都是一个新的选择，所以将选择英雄的界面显示
            base.Awake();
            Panel_hero_num.SetActive(false);
            Image_hero_icon_select.SetActive(false);
            Image_hero_icon_battle.SetActive(false);
            Image_hero_debris2.SetActive(false);
            Text_hero_icon_lv.gameObject.SetActive(false);
            UIEventListener.Get(this.gameObject).onClick = OnCellClicked;
            ShowAddIcon(true);
        }

        public override bool SetData(object _data)
        {
            bool isAdd = base.SetData(_data);
            MsgPb.formationitem obj = _data as MsgPb.formationitem;
            // A non-formation item or heroid 0 leaves the slot as base SetData drew it; otherwise
            // the hero is looked up by id and passed to the HeroData overload.
            if (obj != null && obj.heroid > 0)
            {
                HeroData data = jalvonia.game.common.manager.HeroDataManager.Instance.HeroDataDic[obj.heroid];
                SetData(data);
            }
            return isAdd;
        }

        private void OnCellClicked(GameObject obj)
        {
            if (ChangeHero != null)
            {
                MsgPb.formationitem item = dch as MsgPb.formationitem;
                // Empty slot: a fresh item carries only the slot position, so the receiver knows
                // where to place the chosen hero.
                if (item == null)
                {
                    item = new MsgPb.formationitem();
                    item.pos = Index;
                }
                ChangeHero(item);
            }
        }

        /// <summary>
        /// Overridden with an empty body, so no red-dot update runs for these cells.
        /// </summary>
        public override void RefreshRedDot()
        {
        }
    }
}
