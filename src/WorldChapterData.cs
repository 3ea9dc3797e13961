/*
 * Per-chapter entries for the world map list: the chapter's static record, the stars earned, and
 * whether it is open. WorldChapterPanelData is a panel model that holds a chapter record and two
 * star counts.
 */
using UnityEngine;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.superList;
using game.CsvObj;

//  世界地图章节数据

public class WorldChapterData
{
    public string ChapterName;
    public int ChapterCurStar;
    public bool IsOpen;
    public string ChapterBg;
    public CustomeChapterObj Chapterdata;

    /// <summary>
    /// Sets only the record, the stars and the open flag. ChapterName and ChapterBg stay null.
    /// </summary>
    public WorldChapterData(CustomeChapterObj chapterObj, int curStar, bool value)
    {
        Chapterdata = chapterObj;
        ChapterCurStar = curStar;
        IsOpen = value;
    }

}

//  世界地图章节也数据

public class WorldChapterPanelData : PanelModelBase
{
    public CustomeChapterObj ChapterInfoData;
    public int CurStar;
    public int TotalStar;
}
