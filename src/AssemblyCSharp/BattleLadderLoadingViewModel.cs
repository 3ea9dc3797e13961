/*
 * Holds the level that the ladder loading screen preloads and passes to the battle.
 */
using UnityEngine;
using jalvonia.game.common.ui.model;
using game.CsvObj;

//天梯Loading时所需的model
namespace AssemblyCSharp
{
    public class BattleLadderLoadingViewModel : PanelModelBase
    {
        public CustomeLevelObj levelObj;


    }
}
