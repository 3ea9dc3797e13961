/*
 * Stateless helpers for the star stone task screens. They turn log types into localized text,
 * score how well a hero fits a task from configured breakpoints, and price scroll purchases across
 * tiered cost rows. They also pick the refresh-cost row and turn a task's server timestamps into a
 * status and countdown. Config rows come from StaticData and running counts from
 * StarStoneTaskManager, so results follow those counts.
 */
using jalvonia.game.common.manager;
using game.common.timer;
using game.data;
using MsgPb;
using UnityEngine;
using game.modules.guild;

namespace game.modules.starstonetask
{
    public static class SSTaskTools
    {
        //获取事件log
        public static string GetLoggerText(StarStoneLogType type, params object[] param)
        {
            // A type with no case below leaves the key empty, and the early return then gives an
            // empty string without calling TextCsv.
            var retStr = string.Empty;
            switch (type)
            {
                case StarStoneLogType.ACCELERATE:
                    retStr = "starstone_task_tips01";
                    break;
                case StarStoneLogType.ATTACK_DEFENCE_SUCCESS:
                    retStr = "starstone_task_tips02";
                    break;
                case StarStoneLogType.ATTACK_DEFENCE_FAILURE:
                    retStr = "starstone_task_tips03";
                    break;
                case StarStoneLogType.AVENGE_DEFENCE_SUCCESS:
                    retStr = "starstone_task_tips04";
                    break;
                case StarStoneLogType.AVENGE_DEFENCE_FAILURE:
                    retStr = "starstone_task_tips05";
                    break;
            }
            if (string.IsNullOrEmpty(retStr))
            {
                return retStr;
            }
            return TextCsv.Load(retStr, param);
        }

        public static double GetMatchDoubleRound(double value)
        {
            // Rounds half up for non-negative values by comparing the fractional part with 0.5:
            // 2.5 gives 3, 2.49 gives 2.
            if (value - (int)value >= 0.5)
            {
                value = (int)value + 1;
            }
            else
            {
                value = (int)value;
            }
            return value;
        }

        /// <summary>
        /// A hero missing from HeroDataDic scores 0. Otherwise the base is match_right_persons when
        /// the hero is in best_persons and match_wrong_persons when not, and the level, quality and
        /// star parts from MatchFormula are added to it.
        /// </summary>
        public static double GetHeroMatch(int heroId, StarstaskTaskObj taskObj)
        {
            if (!HeroDataManager.Instance.HeroDataDic.ContainsKey(heroId))
            {
                return 0;
            }
            var heroData = HeroDataManager.Instance.HeroDataDic[heroId];
            var matchObj = StaticData.GetData<StarstaskTaskMatchObj>(taskObj.macth_count);
            double result = 0;
            var isRight = false;
            for (var i = 0; i < taskObj.best_persons.Length; i++)
            {
                if (taskObj.best_persons[i] == heroId)
                {
                    isRight = true;
                    break;
                }
            }
            result = isRight ? matchObj.match_right_persons : matchObj.match_wrong_persons;
            double changeValue = 0;
            changeValue = MatchFormula(heroData.Level, matchObj.match_lv);//等级影响
            result += changeValue; 
            changeValue = MatchFormula(heroData.GetQuality(), matchObj.match_q);//阶层影响
            result += changeValue;
            changeValue = MatchFormula(heroData.Star, matchObj.match_star);//星级影响
            result += changeValue;
            return result;
        }

        /// <summary>
        /// Interpolates between configured (threshold, value) pairs, walking from last entry to
        /// first: each entry not above the coefficient overwrites the lower point, and the first
        /// one above it becomes the upper point and ends the walk. With [[100,50],[50,30],[10,10]]
        /// and coefficient 30 this gives 10 + 20*20/40 = 20; integer arithmetic truncates
        /// fractions.
        /// </summary>
        private static double MatchFormula(int coefficient,string[] configData)
        {
            var pLvMatch = GuildCommonUse.TransConfig(configData);
            var nextLvMatch = new int[2];
            var preLvMatch = new int[2];
            // Both points start at (0,0), so if the first entry checked is already above the
            // coefficient the interpolation starts from zero: coefficient 5 against (10,10) gives
            // 5.
            nextLvMatch[0] = nextLvMatch[1] = preLvMatch[0] = preLvMatch[1] = 0;
            for (var i = pLvMatch.Count - 1; i >= 0; i--)
            {
                if (int.Parse(pLvMatch[i][0]) > coefficient)
                {
                    nextLvMatch[0] = int.Parse(pLvMatch[i][0]);
                    nextLvMatch[1] = int.Parse(pLvMatch[i][1]);
                    break;
                }
                preLvMatch[0] = int.Parse(pLvMatch[i][0]);
                preLvMatch[1] = int.Parse(pLvMatch[i][1]);
            }
            // No upper point (or one whose value is 0) means the coefficient reached every
            // threshold, so entry 0's value is returned.
            if (nextLvMatch[1] == 0)
            {
                var result = int.Parse(pLvMatch[0][1]);
                return result;// 配置表最高值
            }
            return preLvMatch[1] + (coefficient - preLvMatch[0]) * (nextLvMatch[1] - preLvMatch[1]) / (nextLvMatch[0] - preLvMatch[0]);
        }

        //购买卷轴消耗花费
        public static int GetScrollPrize(int buyNum)
        {
            // The price of buyNum more is the cumulative cost at the new total minus the cost
            // already paid. With 4 bought and tiers priced 10 up to 5 and 20 after, buying 3 costs
            // 90 - 40 = 50.
            var surplusCount = StarStoneTaskManager.Instance.BuyScroll;
            return GetScrollPrizeFromZero(surplusCount+buyNum) - GetScrollPrizeFromZero(surplusCount);
        }

        /// <summary>
        /// Each row's ID is the upper bound of a count tier starting at the previous row's ID, and
        /// the part after '%' in consume[0] is that tier's unit price. Full tiers are summed until
        /// the one holding times, which is charged in part, and counts past the last ID use the
        /// last price. With IDs 5 and 10 priced 10 and 20, times 7 costs 50 + 40 = 90 and times 12
        /// costs 50 + 100 + 40 = 190.
        /// </summary>
        private static int GetScrollPrizeFromZero(int times)
        {
            var costNum = 0;
            var buyTimePiece = StaticData.GetList<StarstaskBuytimeObj>();
            for (var i = 0; i < buyTimePiece.Count; i++)
            {
                var perPrize = int.Parse(buyTimePiece[i].consume[0].Split('%')[1]);
                var startCount = i <= 0 ? 0 : buyTimePiece[i - 1].ID;
                if (times < buyTimePiece[i].ID)
                {
                    costNum += (times - startCount) * perPrize;
                    return costNum;
                }
                costNum += (buyTimePiece[i].ID - startCount) * perPrize;
            }
            return costNum + (times - buyTimePiece[buyTimePiece.Count - 1].ID) * int.Parse(buyTimePiece[buyTimePiece.Count - 1].consume[0].Split('%')[1]);
        }

        //数值缩放
        public static string ShowItemGoldNum(int num, float scaleNum)
        {
            var result = string.Empty;
            // Numbers at or above the scale show divided by it to one decimal with the currency
            // unit: 15000 with scale 10000 shows 1.5 and the unit.
            if (num > scaleNum - 1)
            {
                var resultNum = System.Math.Round(num / scaleNum, 1);
                result = string.Format("{0}{1}", resultNum, TextCsv.Load("UI_currency_unit"));
            }
            else
            {
                result = num.ToString();
            }
            return result;
        }

        //取得刷新的前面配置表
        public static StarstaskRefreshConsumeObj GetRefreshConfig()
        {
            // Returns the first row whose ID is at least the current refresh count; counts beyond
            // every ID use the last row.
            var starRefreshConsumeColl = StaticData.GetList<StarstaskRefreshConsumeObj>();
            for (int i = 0; i < starRefreshConsumeColl.Count; i++)
            {
                if (StarStoneTaskManager.Instance.RefreshTaskTimes <= starRefreshConsumeColl[i].ID)
                {
                    return  starRefreshConsumeColl[i];
                }
            }
            return starRefreshConsumeColl[starRefreshConsumeColl.Count-1];
        }

        //任务状态
        public static ESSTaskStatusType GetTaskStatus(StarStoneTask task, out string desc)
        {
            // A finishtime of 0 or less means the task is not started; the text then counts down
            // to its refresh, measured from borntime.
            if (task.finishtime <= 0)
            {
                //处于开始阶段
                var starstaskCommonObj = StaticData.GetData<StarstaskCommonObj>(1);
                var refreshTime = task.borntime + starstaskCommonObj.task_refresh_time -
                                  ServerTime.Instance.GetTime();
                desc = TimeUtils.SecondsToHHMMSS(refreshTime);
                return ESSTaskStatusType.CanDo;
            }

            // Exactly at finishtime the task still reports Working with a zero countdown.
            if (task.finishtime < ServerTime.Instance.GetTime())
            {
                desc = string.Empty;
                return ESSTaskStatusType.Finish;
            }

            desc = TimeUtils.SecondsToHHMMSS(task.finishtime - ServerTime.Instance.GetTime());
            return ESSTaskStatusType.Working;
        }

        public static int GetTaskFinishTimeWithHour(StarStoneTask task)
        {
            if (task.finishtime <= 0) //未开始
            {
                return 0;
            }
            if (task.finishtime < ServerTime.Instance.GetTime()) //已完成
            {
                return 0;
            }
            // Remaining seconds round up to whole hours, so 3601 seconds gives 2; the 1f factor
            // keeps the division in floating point.
            return Mathf.CeilToInt(1f * (task.finishtime - ServerTime.Instance.GetTime()) / 3600);
        }
    }
}
