/*
 * Names of beach festival events sent through the event bus, plus one sound key. Dispatchers and
 * subscribers match on these exact string values.
 */
using UnityEngine;

namespace game.modules.operateactivity.oabeachestival
{
    public class BeachFestivalConst
    {
        /// <summary>
        /// Sent after the coin payment succeeds; its data holds the coin amount as a positive
        /// number.
        /// </summary>
        public const string BEACH_BATTLE_POCAIMIANZAI = "BEACH_BATTLE_POCAIMIANZAI";

        public const string BEACH_GETDICEVIEW_REFRESHTASK = "BEACH_GETDICEVIEW_REFRESHTASK";
        public const string BEACH_GETAWARDVIEW_REFRESHBOX = "BEACH_GETAWARDVIEW_REFRESHBOX";

        public const string BEACH_REFRESH_DICE = "BEACH_REFRESH_DICE";
        public const string BEACH_REFRESH_MONEY = "BEACH_REFRESH_MONEY";
        public const string BEACH_GETDICE_REDDOT = "BEACH_GETDICE_REDDOT";

        public const string BEACH_ANIM_SOUND = "play_hero_sound";

        public const string BEACH_GRID_HIDE = "BEACH_GRID_HIDE";
    }
}
