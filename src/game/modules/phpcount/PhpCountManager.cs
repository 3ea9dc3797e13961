/*
 * Builds analytics events from game actions and posts them as JSON to a logging endpoint. Each
 * public event method fills a payload subclass of PhpCountCommonData with its own desc code and
 * the call's arguments, then calls StartPhpCount, or StartPhpError for error logs. Those two check
 * a configuration flag, attach the shared user block, serialize at once and hand the phpCount
 * coroutine to StartCoroutineManager. The coroutine posts the JSON as a form field and only logs
 * failures. All access goes through the lazily created Instance, and no caller waits for or
 * receives the server's reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Assets.Scripts.game.common.ui;
using UnityEngine.Rendering;
using game.modules.performance;
using game.data;
using game.modules.equip;
using jalvonia.game.common.manager;
using game.modules.fashion;
using MsgPb;

namespace game.modules.phpcount
{
    /// <summary>
    /// Every event method uses a different desc value, so a new event needs a code not already
    /// taken here; the only state is the endpoint field, so calls do not depend on each other.
    /// </summary>
    public class PhpCountManager
    {
        /// <summary>
        /// isAutoRefresh of ShopRefresh (the shop view passes 0 for a paid refresh).
        /// </summary>
        public static class ShopRefreshType
        {
            public const int Normal = 0;
            /// <summary>
            /// ShopRefresh does not check this argument, so any int a caller passes is forwarded
            /// unchanged as autoRefresh.
            /// </summary>
            public const int Auto = 1;
        }

        /// <summary>
        /// DiamondCost sites of the shop refreshes; the sources give none, they take free places
        /// among the numbers other callers pass.
        /// </summary>
        public enum DiamondCostType
        {
            /// <summary>
            /// Cast to int and passed as DiamondCost's costType; the values are consecutive, so
            /// shop n maps to 3 + n, e.g. Shop_3_Refresh is 6.
            /// </summary>
            Shop_1_Refresh = 4,
            Shop_2_Refresh = 5,
            Shop_3_Refresh = 6,
            Shop_4_Refresh = 7,
            Shop_5_Refresh = 8,
            Shop_6_Refresh = 9,
        }

        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        static PhpCountManager _instance;

        public static PhpCountManager Instance
        {
            get
            {
                // The first read creates the manager and later reads return that same object, so a
                // change to phpCountUrl holds for all later sends.
                if (_instance == null)
                {
                    _instance = new PhpCountManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Every report is posted here; the value is read when each request is built, so changing
        /// it affects only sends started afterwards.
        /// </summary>
        public  string phpCountUrl = "http://203.0.113.10:5033/logger/index.php";


        /// <summary>
        /// Shared path for all events except error logs; when SendPhpCount is off it returns before
        /// touching the payload, so common stays unset and nothing is sent.
        /// </summary>
        public void StartPhpCount(data.PhpCountCommonData phpData)
        {
            if(!game.common.config.ConfigurationData.Instance.SendPhpCount)
            {
                return;
            }
            // The user block must be attached before ToJsonStr, or it would be missing from the
            // JSON.
            phpData.common = data.PhpUserData.GetPhpUserData();
            // Serializing here, before the coroutine starts, fixes the payload: later edits to
            // lists or dictionaries the caller passed in are not sent.
            string phpDataJsonStr = phpData.ToJsonStr();
            StartCoroutineManager.Start(phpCount(phpDataJsonStr));
        }

        /// <summary>
        /// Works like StartPhpCount but is gated by SendErrorLog and fills the error-log user block
        /// from GetPhpErrorLogUserData; it posts through the same coroutine to the same endpoint.
        /// </summary>
        public void StartPhpError(data.PhpErrorData phpData)
        {
            if(!game.common.config.ConfigurationData.Instance.SendErrorLog)
            {
                return;
            }
            phpData.common = data.PhpUserData.GetPhpErrorLogUserData();
            string phpDataJsonStr = phpData.ToJsonStr();
            StartCoroutineManager.Start(phpCount(phpDataJsonStr));

        }

        /// <summary>
        /// The whole JSON string goes into one form field named count, and giving WWW a form makes
        /// it send a POST; the coroutine suspends until the request ends.
        /// </summary>
        IEnumerator phpCount(string phpDataJsonStr)
        {
            WWWForm form = new WWWForm();
            form.AddField("count", phpDataJsonStr);

            WWW count = new WWW(phpCountUrl, form);

            yield return count;

            // A failure is only logged: the payload is dropped with no retry or queue, and a
            // successful response body is ignored.
            if (!String.IsNullOrEmpty(count.error))
            {           
                SuperDebug.LogError("333 请马上联系李明，谢谢，Error phpCount: " + count.error);
            }
            // Runs on both success and failure, so the request is released either way.
            count.Dispose();
        }

        /// <summary>
        /// Carries nothing but the user block and its event code.
        /// </summary>
        public void Regiter()
        {
            data.PhpRegisterData info = new data.PhpRegisterData();
            info.desc = 1;
            StartPhpCount(info);
        }

        /// <summary>
        /// Like Regiter, this sends only the user block and an event code.
        /// </summary>
        public void Login()
        {
            data.PhpLoginData info = new data.PhpLoginData();
            info.desc = 2;
            StartPhpCount(info);
        }

        /// <summary>
        /// The guidance step id is the only event-specific field.
        /// </summary>
        public void Guide(int guidanceId)
        {
            data.PhpGuideData info = new data.PhpGuideData();
            info.guidanceId = guidanceId;
            info.desc = 3;
            StartPhpCount(info);
        }

        /// <summary>
        /// chapterId goes out as pointsId and the difficulty enum as its underlying int in
        /// pointsType, so renumbering ChapterDiffType changes what the server sees.
        /// </summary>
        public void Chapter(int chapterId, int userLevel, int star, common.ChapterDiffType pointsType)
        {
            data.PhpChapterData info = new data.PhpChapterData();
            info.desc = 4;
            info.pointsId = chapterId;
            info.userLevels = userLevel;
            info.stars = star;
            info.pointsType = (int)pointsType;
            StartPhpCount(info);
        }

        /// <summary>
        /// Sends the ids with a parallel list of task types looked up in the static DailyTaskObj
        /// table, so missionTypeList[i] belongs to missionIdList[i]; for ids [a, b] the types list
        /// is [type of a, type of b], and an empty input sends two empty lists.
        /// </summary>
        public void MainMission(List<int> missionIdList)
        {
            data.PhpMissionData info = new data.PhpMissionData();
            info.desc = 5;
            info.missionIdList = missionIdList;
            info.missionTypeList = new List<int>();
            for (int i = 0; i < missionIdList.Count; i++)
            {
                info.missionTypeList.Add(StaticData.GetData<DailyTaskObj>(missionIdList[i]).task_type);
            }
            StartPhpCount(info);
        }

        /// <summary>
        /// Unlike MainMission, only the ids are sent, with no task-type lookup.
        /// </summary>
        public void DailyMission(List<int> missionIdList)
        {
            data.PhpDailyMissionData info = new data.PhpDailyMissionData();
            info.desc = 13;
            info.missionIdList = missionIdList;
            StartPhpCount(info);
        }

        /// <summary>
        /// The level is sent under the plural field name userLevels.
        /// </summary>
        public void UserLevel(int userLevel)
        {
            data.PhpLevelData info = new data.PhpLevelData();
            info.desc = 6;
            info.userLevels = userLevel;
            StartPhpCount(info);
        }

        /// <summary>
        /// The count is sent as nums.
        /// </summary>
        public void HeroNum(int heroNum)
        {
            data.PhpHeroNumData info = new data.PhpHeroNumData();
            info.desc = 7;
            info.nums = heroNum;
            StartPhpCount(info);
        }

        /// <summary>
        /// ShopType and CurrencyType are sent as their int values, so changing either enum's
        /// numbering changes the recorded data.
        /// </summary>
        public void Buy(MsgPb.ShopType shopType, int itemId, int itemNum, int cost, common.CurrencyType currencyType)
        {
            data.PhpBuyData info = new data.PhpBuyData();
            info.desc = 8;
            info.shopType = (int)shopType;
            info.item = itemId;
            info.itemNum = itemNum;
            info.cost = cost;
            info.currency = (int)currencyType;
            StartPhpCount(info);
        }

        /// <summary>
        /// isAutoRefresh takes a ShopRefreshType constant; cost defaults to 0 when the caller omits
        /// it.
        /// </summary>
        public void ShopRefresh(MsgPb.ShopType shopType, int isAutoRefresh, int cost = 0)
        {
            data.PhpShopRefreshData info = new data.PhpShopRefreshData();
            info.desc = 9;
            info.shopType = (int)shopType;
            info.autoRefresh = isAutoRefresh;
            info.cost = cost;
            StartPhpCount(info);
        }

        /// <summary>
        /// The hero list is serialized before this returns, so the caller may reuse it.
        /// </summary>
        public void DrawCard(int cardStyle, List<int> heroList)
        {
            data.PhpDrawCardData info = new data.PhpDrawCardData();
            info.desc = 10;
            info.cardStyle = cardStyle;
            info.hero = heroList;
            StartPhpCount(info);
        }

        public void OpenBox(int boxStyle)
        {
            data.PhpOpenBoxData info = new data.PhpOpenBoxData();
            info.desc = 11;
            info.boxStyle = boxStyle;
            StartPhpCount(info);
        }


        /// <summary>
        /// getStar is stored as getStars and totalStar as stars, so payload names differ from the
        /// parameters.
        /// </summary>
        public void TowerFight(int floor, int difficulty,int getStar, int totalStar, int score)
        {
            data.PhpTowerFightData info = new data.PhpTowerFightData();
            info.desc = 14;
            info.floor = floor;
            info.difficulty = difficulty;
            info.getStars = getStar;
            info.stars = totalStar;
            info.score = score;
            StartPhpCount(info);
        }

        /// <summary>
        /// Sends how many boxes were opened and their cost.
        /// </summary>
        public void TowerOpenBox(int boxNum, int boxCost)
        {
            data.PhpTowerOpenBoxData info = new data.PhpTowerOpenBoxData();
            info.desc = 20;
            info.boxNum = boxNum;
            info.boxCost = boxCost;
            StartPhpCount(info);
        }

        /// <summary>
        /// The buff list is copied into the JSON at once by StartPhpCount.
        /// </summary>
        public void SelectTowerBuff(List<int> buffList)
        {
            data.PhpTowerBuffData info = new data.PhpTowerBuffData();
            info.desc = 21;
            info.buffs = buffList;
            StartPhpCount(info);
        }

        /// <summary>
        /// result and rank are forwarded as plain ints.
        /// </summary>
        public void PvpFight(int result, int rank)
        {
            data.PhpPvpFightData info = new data.PhpPvpFightData();
            info.desc = 15;
            info.result = result;
            info.rank = rank;
            StartPhpCount(info);
        }


        /// <summary>
        /// Only the refresh cost is recorded.
        /// </summary>
        public void PvpFightRefresh(int cost)
        {
            data.PhpPvpRefreshData info = new data.PhpPvpRefreshData();
            info.desc = 22;
            info.cost = cost;
            StartPhpCount(info);
        }

        /// <summary>
        /// The hero id and level are ints, and item is sent as a JSON array.
        /// </summary>
        public void FirstAction(int heroId, List<int> item, int level)
        {
            data.PhpFirstActionData info = new data.PhpFirstActionData();
            info.desc = 16;
            info.hero = heroId;
            info.item = item;
            info.level = level;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records the talent id, its new level and both costs.
        /// </summary>
        public void TeamTalent(int potId, int level, int potCost, int goldCost)
        {
            data.PhpTeamTalentData info = new data.PhpTeamTalentData();
            info.desc = 17;
            info.potId = potId;
            info.level = level;
            info.potCost = potCost;
            info.goldCost = goldCost;
            StartPhpCount(info);
        }

        /// <summary>
        /// Each argument is copied into the field of the same name, hl included.
        /// </summary>
        public void MartialArt(int libType, int libStyle, int hl, int gold, int diamond, int science)
        {
            data.PhpMartialArtData info = new data.PhpMartialArtData();
            info.desc = 18;
            info.libType = libType;
            info.libStyle = libStyle;
            info.hl = hl;
            info.gold = gold;
            info.diamond = diamond;
            info.science = science;
            StartPhpCount(info);
        }

        /// <summary>
        /// result becomes a JSON object keyed by the dictionary's strings with double values, and
        /// isSave is sent as an int rather than a bool.
        /// </summary>
        public void MartialArtResult(int libType, Dictionary<string, double> result, int isSave)
        {
            data.PhpMartialArtResultData info = new data.PhpMartialArtResultData();
            info.desc = 23;
            info.libType = libType;
            info.result = result;
            info.isSave = isSave;
            StartPhpCount(info);
        }

        /// <summary>
        /// gid is a ulong here, as in the other Guide and Guild methods except BeerShake.
        /// </summary>
        public void GuideDevote(ulong gid, int gtype)
        {
            data.PhpGuideDevoteData info = new data.PhpGuideDevoteData();
            info.desc = 24;
            info.gid = gid;
            info.gtype = gtype;
            StartPhpCount(info);
        }

        /// <summary>
        /// gid is an int in this method, unlike the ulong used by the other methods taking gid.
        /// </summary>
        public void BeerShake(int gid,  int barType, int cost)
        {
            data.PhpBeerShakeData info = new data.PhpBeerShakeData();
            info.desc = 25;
            info.gid = gid;
            info.barType = barType;
            info.cost = cost;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records gid, tid and cost.
        /// </summary>
        public void GuideTrainBuy(ulong gid, int tid, int cost)
        {
            data.PhpTrainBuyData info = new data.PhpTrainBuyData();
            info.desc = 26;
            info.gid = gid;
            info.tid = tid;
            info.cost = cost;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records gid and hid only.
        /// </summary>
        public void GuideTrain(ulong gid, int hid)
        {
            data.PhpTrainData info = new data.PhpTrainData();
            info.desc = 27;
            info.gid = gid;
            info.hid = hid;
            StartPhpCount(info);
        }

        /// <summary>
        /// warea, wtype and wtime are forwarded unchanged.
        /// </summary>
        public void WharfSearchBox(ulong gid, int warea, int wtype, int wtime)
        {
            data.PhpWharfData info = new data.PhpWharfData();
            info.desc = 28;
            info.gid = gid;
            info.warea = warea;
            info.wtype = wtype;
            info.wtime = wtime;
            StartPhpCount(info);
        }

        /// <summary>
        /// award becomes a JSON object of string keys to int amounts.
        /// </summary>
        public void TreasureReward(ulong gid, int warea, int wtype, Dictionary<string, int> award)
        {
            data.PhpTreasureRewardData info = new data.PhpTreasureRewardData();
            info.desc = 29;
            info.gid = gid;
            info.warea = warea;
            info.wtype = wtype;
            info.award = award;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records gid and the boss number.
        /// </summary>
        public void GuildBossFight(ulong gid, int boss)
        {
            data.PhpBossFightData info = new data.PhpBossFightData();
            info.desc = 30;
            info.gid = gid;
            info.boss = boss;
            StartPhpCount(info);
        }

        /// <summary>
        /// Shares its field layout with GuideSendPiece; only the desc code differs.
        /// </summary>
        public void GuideRequirePiece(ulong gid, int hid, int htype)
        {
            data.PhpRequirePieceData info = new data.PhpRequirePieceData();
            info.desc = 31;
            info.gid = gid;
            info.hid = hid;
            info.htype = htype;
            StartPhpCount(info);
        }

        /// <summary>
        /// Same fields as GuideRequirePiece, with its own desc code.
        /// </summary>
        public void GuideSendPiece(ulong gid, int hid, int htype)
        {
            data.PhpSendPieceData info = new data.PhpSendPieceData();
            info.desc = 32;
            info.gid = gid;
            info.hid = hid;
            info.htype = htype;
            StartPhpCount(info);
        }

        /// <summary>
        /// Maps short parameter names to payload fields: uid to user, r to result, pc to
        /// pointChange and p to point; both id arrays are written as JSON arrays.
        /// </summary>
        public void TournamentSendScore(ulong uid, int r, int pc, int p, int first, int killNum, int sur, int[] ownerIds, int[] oppIds)
        {
            data.PhpSendTournamentScore info = new data.PhpSendTournamentScore();
            info.desc = 55;
            info.user = uid;
            info.result = r;
            info.pointChange = pc;
            info.point = p;
            info.first = first;
            info.killNum = killNum;
            info.sur = sur;
            info.ownerIds = ownerIds;
            info.oppIds = oppIds;
            StartPhpCount(info);
        }

        /// <summary>
        /// This is the only method that goes through StartPhpError and the only one that sets
        /// version, so it is governed by the SendErrorLog flag instead of SendPhpCount.
        /// </summary>
        public void SendErrorLog(string errorLog)
        {
            data.PhpErrorData info = new data.PhpErrorData();
            info.desc = 35;
            info.log = errorLog;
            info.version = "0.1";
            StartPhpError(info);
        }

        /// <summary>
        /// costType is a plain int; the shop refresh sites pass DiamondCostType values cast to int.
        /// </summary>
        public void DiamondCost(int costType, int cost)
        {
            data.PhpDiamondCostData info = new data.PhpDiamondCostData();
            info.desc = 19;
            info.costType = costType;
            info.cost = cost;
            StartPhpCount(info);
        }

        /// <summary>
        /// The total goes out under the name points.
        /// </summary>
        public void ArrowTotalScore(int totalScore)
        {
            data.PhpArrowTotalScoreData info = new data.PhpArrowTotalScoreData();
            info.desc = 36;
            info.points = totalScore;
            StartPhpCount(info);
        }

        /// <summary>
        /// Boss health and damage are longs, so values beyond the int range are kept.
        /// </summary>
        public void WorldBossFightResult(int bossId, long bossMaxHp, int bossAtk, long damage, bool isTrusteeship, long bossNowHp)
        {
            data.PhpWorldBossFightResultData info = new data.PhpWorldBossFightResultData();
            info.desc = 46;
            info.bid = bossId;
            info.bblood = bossMaxHp;
            info.batk = bossAtk;
            info.dmg = damage;
            // Coded 1 and 2 rather than 1 and 0: isTrusteeship false gives afk = 2.
            info.afk = isTrusteeship ? 1 : 2;
            info.blood = bossNowHp;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records gid, boss and cycle.
        /// </summary>
        public void GuideBoss(ulong gid, int boss, int cycle)
        {
            data.PhpGuideBossData info = new data.PhpGuideBossData();
            info.desc = 34;
            info.gid = gid;
            info.boss = boss;
            info.cycle = cycle;
            StartPhpCount(info);
        }

        /// <summary>
        /// The reward list is serialized immediately, like other list arguments.
        /// </summary>
        public void StonePray(int prayStyle, List<int> reward)
        {
            data.PhpStonePrayData info = new data.PhpStonePrayData();
            info.desc = 37;
            info.prayStyle = prayStyle;
            info.reward = reward;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records the stone, both costs and the level reached.
        /// </summary>
        public void StoneEnhance(int stoneId, int scrapCost, int goldCost, int level)
        {
            data.PhpStoneEnhanceData info = new data.PhpStoneEnhanceData();
            info.desc = 38;
            info.stoneId = stoneId;
            info.scrapCost = scrapCost;
            info.goldCost = goldCost;
            info.level = level;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records the stone, its level and the scrap value.
        /// </summary>
        public void StoneBreak(int stoneId, int level, int scrap)
        {
            data.PhpStoneBreakData info = new data.PhpStoneBreakData();
            info.desc = 39;
            info.stoneId = stoneId;
            info.level = level;
            info.scrap = scrap;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records the task and its star value.
        /// </summary>
        public void StoneTask(int taskId, int taskStar)
        {
            data.PhpStoneTaskData info = new data.PhpStoneTaskData();
            info.desc = 40;
            info.taskId = taskId;
            info.taskStar = taskStar;
            StartPhpCount(info);
        }

        /// <summary>
        /// user is an int here, unlike the ulong ids of the tournament and ladder events.
        /// </summary>
        public void StoneHelp(int user, int taskId)
        {
            data.PhpStoneHelpData info = new data.PhpStoneHelpData();
            info.desc = 41;
            info.user = user;
            info.taskId = taskId;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records user, task and result.
        /// </summary>
        public void StoneTrick(int user, int taskId, int result)
        {
            data.PhpStoneTrickData info = new data.PhpStoneTrickData();
            info.desc = 42;
            info.user = user;
            info.taskId = taskId;
            info.result = result;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records user and result.
        /// </summary>
        public void StoneRetort(int user, int result)
        {
            data.PhpStoneRetortData info = new data.PhpStoneRetortData();
            info.desc = 43;
            info.user = user;
            info.result = result;
            StartPhpCount(info);
        }

        /// <summary>
        /// Only the refresh cost is recorded.
        /// </summary>
        public void StoneTaskRefresh(int cost)
        {
            data.PhpStoneTaskRefreshData info = new data.PhpStoneTaskRefreshData();
            info.desc = 44;
            info.cost = cost;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records the task and the count.
        /// </summary>
        public void StoneScroll(int taskId, int num)
        {
            data.PhpStoneScrollData info = new data.PhpStoneScrollData();
            info.desc = 45;
            info.taskId = taskId;
            info.num = num;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records item and count.
        /// </summary>
        public void DiscountActivity(int item, int num)
        {
            data.PhpDiscountData info = new data.PhpDiscountData();
            info.desc = 48;
            info.item = item;
            info.num = num;
            StartPhpCount(info);
        }

        /// <summary>
        /// Adds the day to the item and count that DiscountActivity sends.
        /// </summary>
        public void WeekDiscount(int day, int item, int num)
        {
            data.PhpDiscountWeekData info = new data.PhpDiscountWeekData();
            info.desc = 49;
            info.day = day;
            info.item = item;
            info.num = num;
            StartPhpCount(info);
        }

        /// <summary>
        /// Only the VIP level is sent.
        /// </summary>
        public void VipBag(int viplevel)
        {
            data.PhpVipBagData info = new data.PhpVipBagData();
            info.desc = 50;
            info.viplevel = viplevel;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records bag and count.
        /// </summary>
        public void LimitDiscount(int bag, int num)
        {
            data.PhpLimitDiscountData info = new data.PhpLimitDiscountData();
            info.desc = 51;
            info.bag = bag;
            info.num = num;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records item and count.
        /// </summary>
        public void ItemExchange(int item, int num)
        {
            data.PhpItemExchangeData info = new data.PhpItemExchangeData();
            info.desc = 52;
            info.item = item;
            info.num = num;
            StartPhpCount(info);
        }

        /// <summary>
        /// The user id is a ulong, so it is kept in full.
        /// </summary>
        public void LadderBet(int type, ulong userId)
        {
            data.PhpLadderBetData info = new data.PhpLadderBetData();
            info.desc = 53;
            info.type = type;
            info.userId = userId;
            StartPhpCount(info);
        }

        /// <summary>
        /// Sends only the diamond amount.
        /// </summary>
        public void DiamondChange(int diamond)
        {
            data.PhpDiamondChangeData info = new data.PhpDiamondChangeData();
            info.desc = 54;
            info.diamond = diamond;
            StartPhpCount(info);
        }

        /// <summary>
        /// The level is stored under the field name vip.
        /// </summary>
        public void VipChange(int vipLevel)
        {
            data.PhpVipChangeData info = new data.PhpVipChangeData();
            info.desc = 56;
            info.vip = vipLevel;
            StartPhpCount(info);
        }

        /// <summary>
        /// Records both hero ids and the damage value.
        /// </summary>
        public void BattleError(int heroA, int heroB, int dmg)
        {
            data.PhpBattleErrorData info = new data.PhpBattleErrorData();
            info.desc = 47;
            info.heroA = heroA;
            info.heroB = heroB;
            info.dmg = dmg;
            StartPhpCount(info);
        }

        /// <summary>
        /// Device details come from the caller, while seven quality settings are read from
        /// DOAPerformance.Instance at call time and stored as enum member names rather than
        /// numbers; Enum.GetName returns null for a value with no named member, and that field is
        /// then serialized as null.
        /// </summary>
        public void PerformanceStatistic(string frameRate, string deviceModel, string operatingSystem,int systemMemorySize, string graphicsDeviceName, GraphicsDeviceType graphicsDeviceType, string graphicsDeviceVersion, int graphicsMemorySize)
        {
            PhpPerformanceAnalysisData info = new PhpPerformanceAnalysisData();
            info.desc = 58;
            info.frameRate = frameRate;
            info.textureQuality = Enum.GetName(typeof(DOAPerformance.TextureQualityType), DOAPerformance.Instance.TextureQuality);
            info.resolution = Enum.GetName(typeof(DOAPerformance.ResolutionType), DOAPerformance.Instance.Resolution);
            info.shadow = Enum.GetName(typeof(DOAPerformance.ShadowType), DOAPerformance.Instance.Shadow);
            info.effectQuality = Enum.GetName(typeof(DOAPerformance.EffectQualityType), DOAPerformance.Instance.EffectQuality);
            info.rolePhysics = Enum.GetName(typeof(DOAPerformance.RolePhysicsType), DOAPerformance.Instance.RolePhysics);
            info.antiAlias = Enum.GetName(typeof(DOAPerformance.AntiAliasType), DOAPerformance.Instance.AntiAlias);
            info.frameRateMode = Enum.GetName(typeof(DOAPerformance.FrameRateType), DOAPerformance.Instance.FrameRate);
            info.deviceModel = deviceModel;
            info.operatingSystem = operatingSystem;
            info.systemMemorySize = systemMemorySize;
            info.graphicsDeviceName = graphicsDeviceName;
            // Sent by name as well, e.g. GraphicsDeviceType.Vulkan becomes "Vulkan".
            info.graphicsDeviceType = Enum.GetName(typeof(GraphicsDeviceType), graphicsDeviceType);
            info.graphicsDeviceVersion = graphicsDeviceVersion;
            info.graphicsMemorySize = graphicsMemorySize;
            StartPhpCount(info);
        }


        /// <summary>
        /// The code string is sent as entered.
        /// </summary>
        public void ReedomCodeCount(string code)
        {
            data.PhpReedomCodeData info = new data.PhpReedomCodeData();
            info.desc = 59;
            info.code = code;
            StartPhpCount(info);
        }

        /// <summary>
        /// Builds one list of ints per qualifying hero from static hero data, owned hero data,
        /// equipment, bag fragments and fashion, keyed by hero ID string, and sends it only if at
        /// least one hero was added.
        /// </summary>
        public void HeroCount()
        {
            data.PhpHeroCountData info = new data.PhpHeroCountData();
            info.desc = 57;

            List<HeroObj> heroObjList = StaticData.GetList<HeroObj>();
            for (int i = 0; i < heroObjList.Count; i++)
            {
                HeroObj heroObj = heroObjList[i];
                // Only static rows with an ID of at most 10000000 and aptitude_color of at least
                // 140 can appear in the report.
                if (heroObj.ID > 10000000 || heroObj.aptitude_color < 140)
                {
                    continue;
                }

                // Owned heroes get a detailed list and unowned heroes only a fragment count; a
                // hero that is neither owned nor has fragments is left out.
                if (HeroDataManager.Instance.HeroDataDic.ContainsKey(heroObj.ID))
                {
                    HeroData heroData = HeroDataManager.Instance.HeroDataDic[heroObj.ID];
                    List<int> heroDataInPhpCount = new List<int>();
                    heroDataInPhpCount.Add(heroData.Star);
                    // Adds the stars of equipment slots 3, 4 and 5 only where the hero has that
                    // many slots; a hero with four equips contributes only slot 3.
                    for (int j = 3; j < 6; j++)
                    {
                        if (EquipManager.Instance.HeroEquips[heroData.heroObj.ID].Count > j)
                        {
                            heroDataInPhpCount.Add(EquipManager.Instance.HeroEquips[heroData.heroObj.ID][j].Star);
                        }
                    }
                    // The bag's fragment count comes after the equipment stars.
                    heroDataInPhpCount.Add(BagManager.Instance.GetItemDataByTid(heroObj.fragment_id).num);
                    // Adds the levels of slots 3 and 4, again only for slots that exist.
                    for (int j = 3; j < 5; j++)
                    {
                        if (EquipManager.Instance.HeroEquips[heroData.heroObj.ID].Count > j)
                        {
                            heroDataInPhpCount.Add(EquipManager.Instance.HeroEquips[heroData.heroObj.ID][j].Level);
                        }
                    }
                    // The last entry is a fashion flag, 1 or 0.
                    if (FashionManager.Instance.HeroHasFashion(heroObj.ID))
                    {
                        heroDataInPhpCount.Add(1);
                    }
                    else
                    {
                        heroDataInPhpCount.Add(0);
                    }

                    // With six equips, star 5, 12 fragments and a fashion the list is [5, s3, s4,
                    // s5, 12, l3, l4, 1]; with four equips it is [star, s3, frags, l3, flag].
                    // Dictionary.Add throws if the same ID string is added twice.
                    info.data.Add(heroData.heroObj.ID.ToString(), heroDataInPhpCount);

                }
                else if (BagManager.Instance.GetItemDataByTid(heroObj.fragment_id).num > 0)
                {
                    // Unowned heroes get five entries, [0, 0, 0, 0, fragments], and the fragment
                    // count sits at index 4 here too.
                    List<int> heroDataInPhpCount = new List<int>();
                    heroDataInPhpCount.Add(0);
                    heroDataInPhpCount.Add(0);
                    heroDataInPhpCount.Add(0);
                    heroDataInPhpCount.Add(0);
                    heroDataInPhpCount.Add(BagManager.Instance.GetItemDataByTid(heroObj.fragment_id).num);
                    info.data.Add(heroObj.ID.ToString(), heroDataInPhpCount);
                }

            }

            // Nothing is sent when no hero passed the filters.
            if (info.data.Count > 0)
            {
                StartPhpCount(info);
            }
        }


    }
}
