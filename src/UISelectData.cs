/*
 * Panel model holding a list of confirmed character IDs, empty at first.
 */
using UnityEngine;
using System.Collections.Generic;
using jalvonia.game.common.ui.model;

public class UISelectData : PanelModelBase
{
    public List<int> CharacterConfirmList = new List<int>();
}
