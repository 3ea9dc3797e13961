/*
 * Carries a chapter id, and an optional close callback, to the chapter panels opened with it.
 */
using System;
using jalvonia.game.common.ui.model;
using UnityEngine;

public class UIChapterViewModel : PanelModelBase
{
    public int ChapterId;
    public Action closeCallBack;

    public UIChapterViewModel(int id)
    {
        ChapterId = id;
    }
}
