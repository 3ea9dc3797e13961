/*
 * Panel data for a chapter view. Its difficulty and scroll position are not stored here but read
 * from and written to CampaignDataManager, so they are shared with the rest of the campaign UI.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common;
using UnityEngine;
using game.CsvObj;

public class ChapterInfoModel : PanelModelBase
{
    public int ChapterId;
    public int enterLevevlId = 0;

    public ChapterInfoModel(int id,ChapterDiffType type)
    {
        ChapterId = id;
        this.ChapterDiff = type;
    }

    public ChapterDiffType ChapterDiff 
    {
        get 
        {
            return CampaignDataManager.Instance.CurChapterDiffType;
        }
        set
        {
            CampaignDataManager.Instance.CurChapterDiffType = value;
        }
    }


    public float contentValue
    {
        get 
        {
            if (enterLevevlId > 0)
            {
                CustomeLevelObj obj = StaticData.GetData<CustomeLevelObj>(enterLevevlId);
                CustomeChapterObj chapter = StaticData.GetData<CustomeChapterObj>(obj.chapter_id);
                // The scroll fraction is the level's index over the chapter's level count; for
                // example, level_index 3 in a 12-level chapter gives 0.25. This overwrites the
                // stored value on every read while enterLevevlId is positive.
                CampaignDataManager.Instance.ContentValue = obj.level_index * 1.0f / chapter.chapter_levels.Length;
            }
            return CampaignDataManager.Instance.ContentValue;
        }
        set
        {
            CampaignDataManager.Instance.ContentValue = value;
        }
    }
}
