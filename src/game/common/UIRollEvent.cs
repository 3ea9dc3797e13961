/*
 * Event name strings for showing or hiding the roll shop and for actions taken from the roll
 * result view.
 */
using UnityEngine;

namespace game.common
{
    public static class UIRollEvent
    {
        public static string SHOW_ROLL_SHOP = "ShowRollShop";
        public static string HIDE_ROLL_SHOP = "HideRollShop";
        public static string CLOSE_ROLL_RESULT_VIEW = "CloseRollResultView";
        public static string START_ROLL_FROM_RESULT_VIEW = "StartRollFromResultView";
    }
}
