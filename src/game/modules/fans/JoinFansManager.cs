/*
 * Decides, for a given level, whether to show a one-time prompt asking the player to join the fan
 * group or to rate the app, and remembers per level which prompts were shown.
 * OpenJoinFansOrShopScoreView checks the join prompt first and the rating prompt second. Each is
 * gated by a flag in UserInfo.only_one_reward and by a level list in the common config. The first
 * prompt that applies opens JoinFansView and hands it the caller's closeCallback. Shown levels are
 * stored as comma-separated id strings in LocalAccountServerData under the two keys, which the
 * Has... and Record... helpers read and extend.
 */
using game.common;
using game.common.config;
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Assets.Scripts.lib.localData;
using jalvonia.game.common.ui;

namespace game.modules.fans
{
    public class JoinFansManager
    {
        public static string JOIN_FANS_OPENED_LEVEL = "JOIN_FANS_OPENED_LEVEL";
        public static string SHOP_SCORE_OPENED_LEVEL = "SHOP_SCORE_OPENED_LEVEL";

        public static void OpenJoinFansOrShopScoreView(JoinFansViewModel model)
        {
            // While reviewing, neither prompt opens, but the callback still runs so the caller's
            // flow continues.
            if (ConfigurationData.Instance.IsReviewing)
            {
                if (model.closeCallback != null) model.closeCallback();
                return;
            }
            int levelID = model.levelConfig.ID;
            CommonObj commonCfg = StaticData.GetData<CommonObj>(1);
            // Index 1 is the join-fans flag written by SetJoinedFansState; 0 means not joined yet.
            if (jalvonia.game.common.manager.UserManager.Instance.UserInfo.only_one_reward[1] == 0) // 要进粉丝团前提是还没有进过粉丝团
            {
                foreach (int level in commonCfg.fans_level)
                {
                    if (level == levelID) // 判断是否关卡，是的话判断是否已经打过
                    {
                        if (HasOpenedJoinFansViewForLevel(levelID))
                        {
                            // A prompt already shown for this level is not repeated; break moves
                            // on to the rating check instead of returning.
                            break;
                        }
                        RecordJoinFansViewHasOpenedOfLevel(levelID);
                        model.viewType = ViewType.JoinFans;
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.JoinFansView, model);
                        // Returning here leaves closeCallback to JoinFansView, which runs it when
                        // the prompt closes.
                        return;
                    }
                }
            }

            // 是否好评
            if (jalvonia.game.common.manager.UserManager.Instance.UserInfo.only_one_reward[0] == 0)
            {
                foreach (int level in commonCfg.evaluate_level)
                {
                    if (level == levelID)
                    {
                        if (HasOpenedShopScoreViewForLevel(levelID))
                        {
                            break;
                        }
                        RecordShopScoreViewHasOpenedOfLevel(levelID);

                        model.viewType = ViewType.ShopScore;
                        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.JoinFansView, model);
                        return;
                    }
                }
            }

            // Reached only when no prompt opened, so the callback runs here instead.
            if (model.closeCallback != null) model.closeCallback();
        }

        public static void SetJoinedFansState(bool isJoined)
        {
            jalvonia.game.common.manager.UserManager.Instance.UserInfo.only_one_reward[1] = isJoined ? 1 : 0;
        }

        public static void SetShopScoreState(bool isScored)
        {
            jalvonia.game.common.manager.UserManager.Instance.UserInfo.only_one_reward[0] = isScored ? 1 : 0;
        }

        /// <summary>
        /// Appends levelID to the stored list unless it is already present. With "3,7" stored,
        /// level 12 gives "3,7,12" and level 7 leaves it unchanged; the first record writes just
        /// the id.
        /// </summary>
        private static void RecordJoinFansViewHasOpenedOfLevel(int levelID)
        {
            if (LocalAccountServerData.HasKey(JOIN_FANS_OPENED_LEVEL))
            {
                string openedStr = LocalAccountServerData.GetString(JOIN_FANS_OPENED_LEVEL);
                if (!openedStr.Split(',').Contains(levelID.ToString()))
                {
                    LocalAccountServerData.SetString(JOIN_FANS_OPENED_LEVEL, openedStr + "," + levelID.ToString());
                }
            }
            else
            {
                LocalAccountServerData.SetString(JOIN_FANS_OPENED_LEVEL, levelID.ToString());
            }
        }

        /// <summary>
        /// Same scheme as RecordJoinFansViewHasOpenedOfLevel, under SHOP_SCORE_OPENED_LEVEL.
        /// </summary>
        private static void RecordShopScoreViewHasOpenedOfLevel(int levelID)
        {
            if (LocalAccountServerData.HasKey(JoinFansManager.SHOP_SCORE_OPENED_LEVEL))
            {
                string openedStr = LocalAccountServerData.GetString(JoinFansManager.SHOP_SCORE_OPENED_LEVEL);
                if (!openedStr.Split(',').Contains(levelID.ToString()))
                {
                    LocalAccountServerData.SetString(JoinFansManager.SHOP_SCORE_OPENED_LEVEL, openedStr + "," + levelID.ToString());
                }
            }
            else
            {
                LocalAccountServerData.SetString(JoinFansManager.SHOP_SCORE_OPENED_LEVEL, levelID.ToString());
            }
        }

        /// <summary>
        /// Membership is an exact match against the entries of the stored list.
        /// </summary>
        private static bool HasOpenedJoinFansViewForLevel(int levelID)
        {
            return (LocalAccountServerData.HasKey(JOIN_FANS_OPENED_LEVEL) && LocalAccountServerData.GetString(JOIN_FANS_OPENED_LEVEL).Split(',').Contains(levelID.ToString()));
        }

        /// <summary>
        /// Splitting before comparing keeps level 1 from matching the entry "12"; a missing key
        /// counts as not shown.
        /// </summary>
        private static bool HasOpenedShopScoreViewForLevel(int levelID)
        {
            return (LocalAccountServerData.HasKey(SHOP_SCORE_OPENED_LEVEL) && LocalAccountServerData.GetString(SHOP_SCORE_OPENED_LEVEL).Split(',').Contains(levelID.ToString()));
        }
    }

}
