/*
 * Runs once at the end of a campaign battle, and the constructor does all the work. On a win it
 * builds the winner result model and computes the star rating. In both cases it reports the
 * chapter result to PhpCountManager and sends reqPassMiss. GetStarNum fills winnerModel.Star
 * through ComputeStarStatus, and starNum then goes into the report and the request, so GetStarNum
 * must run first. The server reply arrives in GetPassAward, which opens the winner panel on
 * retcode 0 and the loss panel otherwise. Every step reads the level from
 * BattleManager.Instance.battlePanelModel.levelObj.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using jalvonia.game.common;
using jalvonia.game.common.network;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using game.common;
using game.modules.battle;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.localData;
using game.data;
using game.modules.phpcount;
using AssemblyCSharp;
using game.CsvObj;


namespace game.modules.campaign
{
    public class BattlePveWinController
    {
        /// <summary>
        /// Built only in the win branch. GetPassAward attaches the server reply to it before
        /// opening the result panel.
        /// </summary>
        private UIBattleResultWinnerModel winnerModel;
        /// <summary>
        /// Number of stars earned, from 1 to 3, set by GetStarNum. It stays 0 after a loss.
        /// </summary>
        private int starNum;

        public BattlePveWinController(bool isWin)
        {
            //  如果要打的关卡为首充关卡，并且是第一次打就打赢，首充图片要变为可购买的
            int level = StaticData.GetData<CommonObj>(1).guide_first_charge;
            if ((BattleManager.Instance.battlePanelModel.levelObj.ID == level)
                && CampaignDataManager.Instance.GetLevelInfoById(level) == null)
            {
                if (isWin)
                {
                    // 已经打赢过该关
                    if (LocalAccountServerData.HasKey("CanShowFirstPay"))
                    {
                        CampaignDataManager.Instance.canShowFisrtPayAd = false;
                    }
                    else
                    { // 第一次打赢该关
                        // The local key makes the ad flag true only on the first such win for this
                        // account. Later wins that pass the same check find the key and set the
                        // flag to false.
                        LocalAccountServerData.SetInt("CanShowFirstPay", 1);
                        CampaignDataManager.Instance.canShowFisrtPayAd = true;
                    }
                }
            }

            if (isWin)
            {
                winnerModel = new UIBattleResultWinnerModel();

                GetStarNum();

                // Hero levels are recorded now, before the pass request is sent, with one entry
                // per hero in the same order as HeroDataList.
                winnerModel.HeroDataList = new List<BaseRoleData>(BattleRoleDataManager.Instance.MyRoleDataDic.Values);
                for (int i = 0; i < winnerModel.HeroDataList.Count; i++)
                    winnerModel.LastLevel.Add(winnerModel.HeroDataList[i].Level);
                winnerModel.LevelData = BattleManager.Instance.battlePanelModel.levelObj;
		
                CustomeLevelObj levelObj = BattleManager.Instance.battlePanelModel.levelObj;
        		int levelId = BattleManager.Instance.battlePanelModel.levelObj.ID;
                // The level info is looked up before the pass request is sent, so a null result
                // means this win is the first clear of the level.
                var info = CampaignDataManager.Instance.GetLevelInfoById(levelId);

                // Replaying a level that is already cleared opens no new level and sends no
                // report.
                if (info != null)
                {
                    CampaignDataManager.Instance.OpenLevelId = 0;
                }
                else
                {
                    CampaignDataManager.Instance.OpenLevelId = BattleManager.Instance.battlePanelModel.levelObj.nest_level_button;
                    // The report id packs chapter and level index together. For example,
                    // chapter_by_achievement 3 and level_index 7 give 307, which needs level_index
                    // to stay below 100.
                    int toPhpId = levelObj.chapter_by_achievement * 100 + levelObj.level_index;
                    PhpCountManager.Instance.Chapter(toPhpId, UserManager.Instance.UserInfo.level, starNum, (ChapterDiffType)levelObj.level_type);
                }
				
				SimpleEvent sEvent = new SimpleEvent("refreshMessage");
                EventBus.Instance.Dispatch(sEvent);
                reqPassMiss msg = new reqPassMiss();
                msg.missid = BattleManager.Instance.battlePanelModel.levelObj.ID;
                msg.star_num = starNum;
			    // At these guide steps the request also carries the guide save record. Step 10006
			    // also sets the local challenge-letter flag, which UIChallengeLetterInfo clears
			    // when its hsqw button is pressed.
			    if (Guide.isStart)
                {
                    if (Guide.Instance.nowIndex == 10006 || Guide.Instance.nowIndex == 10106 || Guide.Instance.nowIndex == 10304 || Guide.Instance.nowIndex == 10811)
                    {
                        msg.guide_node = UserManager.Instance.GetGuideSaveRecord();
                        if (Guide.Instance.nowIndex == 10006)
                        {
                            LocalAccountServerData.SetInt(CampaignDataManager.LocalChallengeLetterData, 1);
                        }
                    }
                }
                DOAService.Instance.CallRemote<reqPassMiss>(Command.REQ_PASS_MISS, msg, Command.RET_PASS_MISS, GetPassAward);
            }
            else
            {
                // A loss is reported with 0 stars whether or not the level was cleared before, and
                // the same pass request is sent with star_num 0.
                CustomeLevelObj levelObj = BattleManager.Instance.battlePanelModel.levelObj;
                int toPhpId = levelObj.chapter_by_achievement * 100 + levelObj.level_index;
                PhpCountManager.Instance.Chapter(toPhpId, UserManager.Instance.UserInfo.level, 0, (ChapterDiffType)levelObj.level_type);
                reqPassMiss msg = new reqPassMiss();
                msg.missid = BattleManager.Instance.battlePanelModel.levelObj.ID;
                msg.star_num = 0;
				SimpleEvent sEvent = new SimpleEvent("refreshMessage");
                EventBus.Instance.Dispatch(sEvent);
                DOAService.Instance.CallRemote<reqPassMiss>(Command.REQ_PASS_MISS, msg, Command.RET_PASS_MISS, GetPassAward);
            }

        }


        private void GetStarNum()
        {
            // Star 0 is always earned. Stars 1 and 2 depend on the level's second-star and
            // third-star conditions, each a pair of type and threshold. Stars are counted, not
            // required in order: results true, false, true give starNum 2.
            winnerModel.Star = new bool[3];
            winnerModel.Star[0] = true;
            winnerModel.Star[1] = true;
            winnerModel.Star[2] = true;

            CustomeLevelObj levelObj = BattleManager.Instance.battlePanelModel.levelObj;
            winnerModel.Star[1] = ComputeStarStatus(Convert.ToInt32(levelObj.second_star_conditon[0]),
                Convert.ToInt32(levelObj.second_star_conditon[1]));
            winnerModel.Star[2] = ComputeStarStatus(Convert.ToInt32(levelObj.three_star_conditon[0]),
                Convert.ToInt32(levelObj.three_star_conditon[1]));

            starNum = 0;
            for (int i = 0; i < winnerModel.Star.Length; i++)
            {
                if (winnerModel.Star[i])
                    starNum++;
            }
        }


        /// <summary>
        /// Returns whether the condition of this type holds for the given threshold, which is a
        /// percentage for types 1 and 2. An unknown type counts as met.
        /// </summary>
        private bool ComputeStarStatus(int type, int value)
        {
            bool result = true;
            switch (type)
            {
                case 1: // 战斗结束时我方剩余血量<=x%
                    // Fails when our remaining HP is at or below value percent. For example, 250
                    // of 1000 HP is 0.25, which fails for value 30 and passes for value 20.
                    float hpRatio = (float)BattleManager.Instance.battleView.CurrentMyHp / (float)BattleManager.Instance.battleView.User1TotalHp;
                    if (hpRatio <= (float)value / 100)
                        result = false;
                    break;
                case 2: // 本局POT/ALL 比值大于x%（注意： ALL指你的回合出色反开的点也算，惊喜翻转开出来的点不算）
                    // Fails when PerfectNum divided by ComboNum is below value percent. For
                    // example, 6 of 10 is 0.6, which fails for value 70.
                    float perfectRatio = (float)BattleManager.Instance.PerfectNum / (float)BattleManager.Instance.ComboNum;
                    if (perfectRatio < (float)value / 100)
                        result = false;
                    break;
                case 3: // 战斗达成x连击
                    // As coded, a TotalBandNum of value or more fails the star. With value 10, a
                    // count of 12 fails and a count of 9 passes.
                    if (BattleManager.Instance.TotalBandNum >= value)
                        result = false;
                    break;
                case 4: // 结束时替补上场的宝可梦总数小于等于x
                    int deadCount = 0;
                    BaseRoleData roleData;
                    // Checks role slots 0 to 5 and counts the roles that are present and have no
                    // HP left. More than value such roles fails the star: value 1 with 2 fallen
                    // fails.
                    for (int i = 0; i < 6; i++)
                    {
                        roleData = BattleRoleDataManager.Instance.getRoleData(i);
                        if (roleData != null && roleData.hasNoHp)
                            deadCount++;
                    }
                    if (deadCount > value)
                        result = false;
                    break;
            }
            return result;
        }


        private void GetPassAward(byte[] data)
        {
            // On retcode 0 the reply is attached to the winner model and the winner panel opens.
            // Any other code opens the loss panel, filled from the enemy's HP, the chapter and the
            // current round.
            retPassMiss backData = ProtobufHelper.DeSerialize<retPassMiss>(data);
            if (backData.retcode == 0)
            {
                winnerModel.BattelAward = backData;
				
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BattleResultShow, winnerModel);
            }
            else
            {
                BattleResultLoseModel loseModel = new BattleResultLoseModel();
                loseModel.CurNum = BattleManager.Instance.battleView.CurrentEnemyHp;
                loseModel.TotalNum = BattleManager.Instance.battleView.User2TotalHp;
                loseModel.ChapterId = BattleManager.Instance.battlePanelModel.levelObj.chapter_id;
                loseModel.Round = BattleManager.Instance.battleProcessController.CurBand;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BattleResultLose, loseModel, false);
            }
        }
    }
}
