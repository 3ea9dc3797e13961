/// <summary>
/// Description:DiffSelectItem 对应的 Data;
/// </summary>
using Assets.Scripts.game.modules.DailyActivity;
using UnityEngine;
namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// Data for one difficulty entry. The Color fields can take Color32 values through Unity's
    /// implicit conversion to the 0 to 1 range.
    /// </summary>
    public class DiffSelectItemData
    {
        public DailyActivityType adt;
        public int limitLevel;
        public int diffId;
        public string starNmae;
        public Color BgColor;
        public Color NameColor;
        public string titleName;
    }
}
