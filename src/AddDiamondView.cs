/*
 * Declares a view with no members of its own beyond an empty constructor; all behavior comes from
 * its base class.
 */
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.utils;
using Assets.Scripts.lib.eventBus;
using game.modules.hero;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.ui.events;
using game.modules.gamemain;

public class AddDiamondView : ViewBase
{
    public AddDiamondView()
    {

    }
}
