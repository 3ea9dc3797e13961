/*
 * Holds the string constants used as battle event names. Each constant's value is spelled exactly
 * like its identifier, so senders and listeners share one spelling instead of repeating literals.
 * Nothing here raises or handles events. The names group into anger and HP changes, add/remove
 * pairs for buff states, skill-effect refreshes, target selection, hero death, box and gold
 * counters, role visibility and fight power.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class BattleEventName
    {
        public const string CHANGE_ANGER_NUM = "CHANGE_ANGER_NUM";

        public const string SHOW_HEAD_BIG_SKILL = "SHOW_HEAD_BIG_SKILL";

        public const string CHANGE_HP_NUM = "CHANGE_HP_NUM";

		public const string REFRESH_PROTECT_HP = "REFRESH_PROTECT_HP";

		/// <summary>
		/// Buff-state events come in ADD_/REMOVE_ pairs, so a listener can undo on REMOVE what it
		/// showed on ADD.
		/// </summary>
		public const string ADD_DIZZY_BUFF = "ADD_DIZZY_BUFF";
		public const string REMOVE_DIZZY_BUFF = "REMOVE_DIZZY_BUFF";

		public const string ADD_PARALYSED_BUFF = "ADD_PARALYSED_BUFF";
		public const string REMOVE_PARALYSED_BUFF = "REMOVE_PARALYSED_BUFF";

		public const string ADD_SILENT_BUFF = "ADD_SILENT_BUFF";
		public const string REMOVE_SILENT_BUFF = "REMOVE_SILENT_BUFF";

		public const string ADD_GHOST_BUFF = "ADD_GHOST_BUFF";
		public const string REMOVE_GHOST_BUFF = "REMOVE_GHOST_BUFF";

		public const string ADD_SEAL_BUFF = "ADD_SEAL_BUFF";
		public const string REMOVE_SEAL_BUFF = "REMOVE_SEAL_BUFF";

		public const string ADD_ABSORB_DAMAGE = "ADD_ABSORB_DAMAGE";
		public const string REMOVE_ABSORB_DAMAGE = "REMOVE_ABSORB_DAMAGE";

		public const string ADD_CHANGE_PROPERTY_BUFF = "ADD_CHANGE_PROPERTY_BUFF";
		public const string REMOVE_CHANGE_PROPERTY_BUFF = "REMOVE_CHANGE_PROPERTY_BUFF";

		/// <summary>
		/// ADD_CHANGE_ANGER_BUFF has no REMOVE_ partner, unlike the buff names above it.
		/// </summary>
		public const string ADD_CHANGE_ANGER_BUFF = "ADD_CHANGE_ANGER_BUFF";

        public const string CHANGE_ATTACK_SIDE_PRE = "CHANGE_ATTACK_SIDE_PRE";

        public const string REFRESH_SKILL_EFFECT = "REFRESH_SKILL_EFFECT";

        public const string REFRESH_PVP_SKILL_EFFECT = "REFRESH_PVP_SKILL_EFFECT";

        public const string REFRESH_SKILL_EFFECT_FIRST = "REFRESH_SKILL_EFFECT_FIRST";

        public const string REFRESH_SELECT_TARGET = "REFRESH_SELECT_TARGET";

		public const string START_PVT_ROUND = "START_PVT_ROUND";
		public const string HIDE_SELECT_CIRCLE = "HIDE_SELECT_CIRCLE";

	    public const string HERO_DEAD = "HERO_DEAD";

        public const string UPDATE_BOX_NUM = "UPDATE_BOX_NUM";
        public const string UPDATE_GOLD_NUM = "UPDATE_GOLD_NUM";
        public const string UPDATE_ISLAND_GOLD_NUM = "UPDATE_ISLAND_GOLD_NUM";
        public const string ROLE_INVISABLE = "ROLE_INVISABLE";
		public const string ROLE_VISABLE = "ROLE_VISABLE";

		public const string FIGHT_POWER_CHANGE = "FIGHT_POWER_CHANGE";
		public const string CHANGE_BATTLE_INFO_MODE = "CHANGE_BATTLE_INFO_MODE";
	}
}
