/*
 * Picks a background image and a tip text for a loading panel from LoadingSelection rows, looked
 * up by situation, hero id or level id. Each public entry finds one row and passes it to
 * RandomTip, which sets a random localized tip, and/or to RandomImage, which weights the images of
 * the row's LoadingResouce entry by cleared levels and owned heroes and loads one into the given
 * object. The level ids of rows whose special_type is 2 are cached once in the static constructor,
 * so level lookups can tell special levels from ordinary battles. The situation-based entries
 * refuse Skill and Chapter.
 */
using jalvonia.game.common.manager;
using game.modules.hero;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;
using game.modules;
using game.modules.loading;
using game.modules.firstStart;

/**
 * 读取 StaticData.GetList<LoadingSelectionObj>() 的数据来定制一个 “loading面板”
 * */
public class UIRandomLoadingTools
{
    /// <summary>
    /// Each value is cast to int and compared with situation_id in LoadingSelection rows, so the
    /// numbers have to match the table.
    /// </summary>
    public enum LoadingSituation
    {
        None = 0,
        Skill = 1,

        DrawCard = 2,
        SwimmingParty = 3,
        GuildTraining = 4,
        GuildBoss = 5,
        Arena = 6,
        Ladder = 7,
        ZakeGold=9,//扎客金矿
        Goddess=10,//女神圣典
        ExpBattle=11,//经验副本
        Surfing=12,//冲浪
        Tower=13,//试练塔
        Crone=14,//巫师副本
        StarStone=15,//星魂副本
        Beach=16,//黄金海岸

        Chapter = 18, // 主线副本的loading，具体是哪个格斗家客户端自行判断
        CommonBattle = 19,//通用战斗
    }


    /// <summary>
    /// Holds level ids from rows with special_type 2. It is filled once, when the class is first
    /// used, and then only read by IsSpecialLevel.
    /// </summary>
    private static readonly List<int> specialIdList;
    static UIRandomLoadingTools()
    {
        specialIdList = new List<int>();
        var list = StaticData.GetList<LoadingSelectionObj>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].special_type == 2)
            {
                specialIdList.Add(list[i].special_type_value);
            }
        }
    }

    /**
     * 根据loading界面的 不同情景 来随机加载图片
     **/
    public static void RandomLoadingImageBySituation(GameObject imgObj, LoadingSituation situation)
    {
        // Skill and Chapter only log an error and return, leaving the image as it was.
        if (situation == LoadingSituation.Skill || situation == LoadingSituation.Chapter)
        {
            SuperDebug.LogError("主线关卡，技能养成不使用这个方法");
            return;
        }
        var list = StaticData.GetList<LoadingSelectionObj>();
        // Takes the first row whose situation_id matches. When no row matches, the method returns
        // without logging.
        var obj = list.Find(x => x.situation_id == (int)situation);
        if(obj==null)return;
        RandomImage(imgObj, obj);
    }

    /**
     * 根据loading界面的 不同情景 来随机显示tips
     **/
    public static void RandomTipBySituation(Text txt, LoadingSituation situation)
    {
        if (situation == LoadingSituation.Skill || situation == LoadingSituation.Chapter)
        {
            SuperDebug.LogError("主线关卡，技能养成不使用这个方法");
            return;
        }
        var list = StaticData.GetList<LoadingSelectionObj>();
        var obj = list.Find(x => x.situation_id == (int)situation);
        if(obj==null)return;
        RandomTip(txt, obj);
    }

    /**
     * 根据选择的英雄id，随机显示该英雄的图片，tips 
     */
    public static void LoadingImageAndTipByHeroId(GameObject imgObj, Text txt, int heroId)
    {
        var list = StaticData.GetList<LoadingSelectionObj>();
        // Hero rows are those with special_type 1, keyed by special_type_value. A missing hero
        // logs an error and sets neither the image nor the tip.
        var obj = list.Find(x => x.special_type_value == heroId && x.special_type == 1);
        if (obj == null)
        {
            SuperDebug.LogError("LoadingSelection表里没有找到该格斗家id对应的special_type_value字段： "+ heroId);
            return;
        }
        // loading图片
        RandomImage(imgObj, obj);

        // tips
        RandomTip(txt, obj);
    }

    /**
     * 根据关卡id 随机加载图片
     * */
    public static void LoadingImageByLevelId(GameObject imgObj, int levelId)
    {
        var list = StaticData.GetList<LoadingSelectionObj>();
        LoadingSelectionObj obj = null;
        // The image always comes from the CommonBattle row. If that row is absent, nothing is
        // shown.
        obj = list.Find(x => x.situation_id == (int)LoadingSituation.CommonBattle);
        if (obj == null)
        {
            return;
        }
        RandomImage(imgObj, obj);
    }

    /**
     * 根据关卡id 随机显示tips
     * 特殊关卡各自处理
     * */
    public static void LoadingTipByLeveleId(Text txt, int levelId)
    {
        // A level is special when its id was cached from a special_type 2 row. Special levels use
        // their own row; all other levels share the CommonBattle row.
        bool isSpecialLevel = IsSpecialLevel(levelId);
        var list = StaticData.GetList<LoadingSelectionObj>();
        LoadingSelectionObj obj = null;
        if (isSpecialLevel)
        {
            obj = list.Find(x => x.special_type == 2 && x.special_type_value == levelId);
            if (obj == null)
            {
                SuperDebug.LogError("LoadingSelection表里没有找到指定的关卡数据： " + levelId);
                return;
            }
        }
        else
        {
             obj = list.Find(x => x.situation_id == (int)LoadingSituation.CommonBattle);
        }

        RandomTip(txt, obj);
    }


    private static void RandomTip(Text text, LoadingSelectionObj lsObj)
    {
        var tipIdArr = lsObj.tips;
        // Random.Range with int arguments excludes the upper bound, so idx runs from 0 to
        // tips.Length - 1. For example, three tip ids give 0, 1 or 2.
        var idx = UnityEngine.Random.Range(0, tipIdArr.Length);
        // The tip id is resolved through TextCsv only when a Text is given.
        if (text)
        {
            text.text = TextCsv.Load(tipIdArr[idx]);
        }
    }

    /** 根据权重随机出一个 LoadingResouceObj 的id，然后随机加载图片
     * 
     * @param  lsObj LoadingSelectionObj
     * */
    private static void RandomImage(GameObject imgObj, LoadingSelectionObj lsObj)
    {
        var obj = StaticData.GetData<LoadingResouceObj>(lsObj.resouce_id);
        // The weights are copied into a local array, so the adjustments below leave the table
        // row's base_rate unchanged.
        int[] baseRates = new int[obj.base_rate.Length];
        for(int i = 0; i < baseRates.Length; i++)
        {
            baseRates[i] = obj.base_rate[i];
        }
        
        // Entry i of level_clear pairs with entry i of base_rate and rate_change_1. Clearing that
        // level adds the change to that image's weight.
        for (int i = 0; i < obj.level_clear.Length; i++)
        {
            if (CampaignDataManager.Instance.LevelIsPass(obj.level_clear[i]))
            {
                baseRates[i] += obj.rate_change_1[i];
            }
        }

        // In the same way, owning hero_get[i] adds rate_change_2[i] to weight i. Both bonuses can
        // stack on one image.
        for (int i = 0; i < obj.hero_get.Length; i++)
        {
            if (HeroDataManager.Instance.IsHaveHero(obj.hero_get[i]))
            {
                baseRates[i] += obj.rate_change_2[i];
            }
        }
        // The weights are normalised to fractions of their sum. For example, base {50, 50} with
        // the first level cleared and rate_change_1[0] = 50 becomes {100, 50}, total 150, which
        // gives rates of about {0.667, 0.333}.
        var totalRate = baseRates.Sum();
        float[] rates = new float[baseRates.Length];
        for (int i = 0; i < baseRates.Length; i++)
        {
            rates[i] = baseRates[i] / (float)totalRate;
        }
        var idx = PercentageRandom(rates);
        // -1 means the draw fell outside every band. The error is logged and the image is left
        // unchanged.
        if (idx == -1)
        {
            SuperDebug.LogError("find index error");
            return;
        }
        if (imgObj)
        {
            // idx is below base_rate.Length, so images must be at least as long as base_rate.
            var sprName = StaticData.GetData<LoadingResouceObj>(lsObj.resouce_id).images[idx];

            if (String.IsNullOrEmpty(sprName))
            {
                return;
            }
            // The object stays hidden until the JPG has been set, and the callback then shows it
            // again, so the old picture is not seen during the load.
            imgObj.SetActive(false);
            TextureUtil.SetImageWithJpg(imgObj, sprName, game.modules.GameUIPath.CacheBg, () =>
            {
                imgObj.SetActive(true);
            });
        }
    }

    /// <summary>
    ///  根据给定的概率随机返回整数，0～len-1
    /// </summary>
    /// <param name="rates">概率列表，rate[0]表示0被返回的概率</param>
    /// <returns></returns>
    private static int PercentageRandom(float[] rates)
	{
        // Draws an integer from 0 to 999 and walks cumulative bands scaled to 1000. Band i runs
        // from the sum of the rates before i to the sum that includes i.
        int number = UnityEngine.Random.Range(0, 1000);
		for (int i = 0; i < rates.Length; i++)
		{
            float lowRate = 0;
            float heigtRate = 0;
            for (int j = 0; j < i + 1; j++)
            {
                if (j == 0)
                {
                    lowRate = 0;
                }
                else
                {
                    lowRate += rates[j - 1] * 1000;
                }
                heigtRate += rates[j] * 1000;
            }
            // Both bounds are inclusive, so a draw on a shared edge goes to the lower index. For
            // example, rates {0.25, 0.75} give bands [0, 250] and [250, 1000], and a draw of 250
            // returns 0.
            if (number >= lowRate && number <= heigtRate)
            {
                return i;
            }
		}
		return -1;
	}

    /**
     * search in specialIdList
     */
    private static bool IsSpecialLevel(int levelId)
    {
        return specialIdList.Contains(levelId);
    }
}
