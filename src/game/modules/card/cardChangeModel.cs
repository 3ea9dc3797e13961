/*
 * Panel model for changing a card, carrying a slot position, a hero id, the list of lineup hero
 * ids, the entry type, an Action<int> callback, a task object and a sort type.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common;
using game.modules.hero;
using MsgPb;
using Assets.Scripts.game.modules.DailyActivity;

namespace game.modules.card
{
    public class CardChangeModel : PanelModelBase
    {
        public int pos;
        public int heroId;
        public List<int> AllEmbattleHeroIdList = new List<int>();
        /// <summary>
        /// NONE and SortType.Null are the defaults when the caller sets nothing.
        /// </summary>
        public EmbattleType EmbattleEnterType = EmbattleType.NONE;
		public Action<int> GetHeroIdAction;
        public StarstaskTaskObj TaskObj;
        public SortType sortType = SortType.Null;
        
    }
}
