/*
 * Builds the data behind the unlock conditions of a training stage, together with the small types
 * that carry it. GetLockData turns a CorpsStudyStageObj and a condition index from 1 to 4 into a
 * LockData holding display text plus current and required counts. It reads player level, owned
 * heroes, hero quality and campaign progress from the managers. MartialArtModel passes a
 * MartialArtType to the panel it opens.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using game.data;
using game.common;
using jalvonia.game.common.manager;
using MsgPb;
using UnityEngine;
using System.Text;
using System.Linq;
using game.modules.hero;
using game.CsvObj;

namespace game.modules.materialArtStudy
{
    //战队修行界面数据
    public class MaterialArtData
    {
        public static string UpdateTenAllDataView = "UpdateTenAllDataView";    
        
        /// <summary>
        /// Condition 1 compares player level, 2 compares hero count, 3 counts heroes at or above a
        /// quality, and 4 checks whether a level is found. Any other index returns a LockData with
        /// null content and both counts 0. The text is prefixed with the index, for example "2."
        /// followed by the loaded string.
        /// </summary>
        public static LockData GetLockData(CorpsStudyStageObj corpsStudyStageObj, int index)
        {
            LockData lockData = new LockData();
            switch (index)
            {
                case 1:
                    lockData.content = string.Format("{0}.{1}", index, TextCsv.Load("clone_team_test6", corpsStudyStageObj.level));
                    lockData.MaxNum = corpsStudyStageObj.level;
                    lockData.curNum = UserManager.Instance.UserInfo.level;
                    break;
                case 2:
                    int heroCout = HeroDataManager.Instance.HeroDataList.Count;
                    lockData.content = string.Format("{0}.{1}", index, TextCsv.Load("clone_team_test1", corpsStudyStageObj.hero_number));
                    lockData.MaxNum = corpsStudyStageObj.hero_number;
                    lockData.curNum = heroCout;
                    break;
                case 3:
                    // The first entry of hero_number1 is read as "quality%count"; for example,
                    // "5%3" needs three heroes with a quality_lv of at least 5.
                    string[] FirstInfo = corpsStudyStageObj.hero_number1[0].Split('%');
                    int neenHeroNum = Convert.ToInt32(FirstInfo[1]);
                    int quantityLevel1 = Convert.ToInt32(FirstInfo[0]);
                    int heroNum1 = 0;
                    List<HeroData> heroDatas = HeroDataManager.Instance.HeroDataList;
                    for (int i = 0; i < heroDatas.Count; i++)
                    {
                        var QFData = StaticData.GetData<QualityFameBigObj>(heroDatas[i].GetQualityId());
                        if (QFData.quality_lv >= quantityLevel1)
                        {
                            heroNum1++;
                        }
                    }
                    // The row id is 1001000 plus the quality level, for example 1001005 for level
                    // 5. Its colour and star are used only to format the text.
                    QualityFameBigObj QFData1 = StaticData.GetData<QualityFameBigObj>(1001000 + quantityLevel1);
                    lockData.curNum = heroNum1;
                    lockData.MaxNum = neenHeroNum;
                    lockData.content = string.Format("{0}.{1}", index, TextCsv.Load("clone_team_test2", neenHeroNum, HeroCommon.GetColorLevel(QFData1.quality_colour, QFData1.quality_star.ToString())));

                    break;
                case 4:
                    var QFData3 = StaticData.GetData<CustomeLevelObj>(corpsStudyStageObj.custome_id);
                    string levelTypeStr = string.Empty;
                    string campaignChapterStr = string.Empty;
                    string levelIndexStr = string.Empty;
                    bool isOpen = false;
                    StringBuilder str3 = new StringBuilder();
                    // level_type 1 and 2 choose the normal or hard label; any other value leaves
                    // the label empty.
                    if (QFData3.level_type == 1)
                    {
                        levelTypeStr = TextCsv.Load("UI_normal_level");
                    }
                    else if (QFData3.level_type == 2)
                    {
                        levelTypeStr = TextCsv.Load("UI_hard_level");
                    }
                    // The condition counts as met when the hard-difficulty level lookup returns
                    // info, which gives progress of 0 or 1 against a maximum of 1.
                    retMiss retMiss = CampaignDataManager.Instance.GetLevelInfoById(corpsStudyStageObj.custome_id, ChapterDiffType.HardDiff);
                    isOpen = retMiss != null;
                    str3.Append(levelTypeStr);                  
                    campaignChapterStr = TextCsv.Load("clone_team_test4", QFData3.chapter_by_achievement);
                    str3.Append(campaignChapterStr);
                    levelIndexStr = TextCsv.Load("clone_team_test5", QFData3.level_index);
                    str3.Append(levelIndexStr);
                    lockData.content = string.Format("{0}.{1}", index, TextCsv.Load("clone_team_test3", str3.ToString()));
                    lockData.MaxNum = 1;
                    lockData.curNum = isOpen ? 1 : 0;

                    break;
                default:
                    break;
            }
            return lockData;
        }
    }

    public class MaterialArtItemData
    {
        /// <summary>
        /// Defaults: the previous stage is open, the current one is closed, and there is no item.
        /// </summary>
        public bool preIsOpen = true;
        public bool curIsOpen = false;
        public uint ItemId = 0;
    }

    /// <summary>
    /// Filled by GetLockData. content is the display line, curNum the current progress and MaxNum
    /// the requirement.
    /// </summary>
    public class LockData
    {
        public string content = null;
        public int MaxNum = 0;
        public int curNum = 0;
    }

    //打开界面数据传输桥
    public class MartialArtModel : PanelModelBase
    {
        public MartialArtType Type;
    }
}
