/*
 * A panel model that carries a chapter's static record and its earned and maximum stars to the
 * chapter info panel.
 */
using System;
using jalvonia.game.common.ui.model;
using UnityEngine;
using game.CsvObj;
using Object = UnityEngine.Object;

public class WorldChapterCellModel:PanelModelBase
{
    public int CurStar;
    public int TotalStar;
    public CustomeChapterObj ChapterInfoData;

}
