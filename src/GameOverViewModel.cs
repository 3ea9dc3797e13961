/*
 * Model whose CallBack the game-over view runs after closing itself.
 */
using System;

using jalvonia.game.common.ui.model;

using UnityEngine;

//游戏结束界面的model
public class GameOverViewModel : PanelModelBase
{
    public Action CallBack;
}
