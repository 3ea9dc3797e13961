/*
 * Maps a numeric career id to a background icon name used by the embattle UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmbattleCommon
{
    public static string GetHeroCareerBgIconName(int id)
    {
        switch (id)
        {
            case 1:
                return "embattle_heroname_g_bg";
            case 2:
                return "embattle_heroname_f_bg";
            case 3:
                return "embattle_heroname_k_bg";
            case 4:
                return "embattle_heroname_j_bg"; 
            // Ids outside 1 to 4, including zero and negatives, give an empty string instead of an
            // icon name.
            default:
                return string.Empty;
        }

    }
}
