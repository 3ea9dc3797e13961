/*
 * Keeps the ranking sub-page value across panel opens, and fetches a player's details from the
 * server to show them in the arena detail panel. SetRankInfo is a static helper that shows a rank
 * as an image for ranks below 4 and as text otherwise.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.modules.fashion;
using MsgPb;
using UnityEngine.UI;

namespace game.modules.ranking
{
    public class UITotalRankingListManager
    {
        private static UITotalRankingListManager m_Instance;

        public static int s_RankListMax = 50;

        public UITotalRankingListManager()
        {
            m_Instance = this;
            SubPageLabelType = 0;
        }

        public static UITotalRankingListManager Instance
        {
            get
            {
                // Returns the last constructed instance. When none exists it builds one, and that
                // constructor stores itself, so later calls reuse it.
                return m_Instance ?? new UITotalRankingListManager();
            }
        }

        /// <summary>
        /// Stored as an int; the ranking view casts it back to RANKING_SUB_PAGE_LABEL_TYPE when it
        /// returns to the panel.
        /// </summary>
        public int SubPageLabelType { get; set; }

        /// <summary>
        /// Sends REQ_AREA_FT for the target player. When RET_AREA_FT arrives, it builds an
        /// ArenaDetial and opens the arena detail panel with it; isArena picks the pvp icon instead
        /// of the normal icon.
        /// </summary>
        public void RequestPlayerInfo(ulong playerId, bool isArena = false)
        {
            ReqFormt req = new ReqFormt();
            req.targetId = playerId;
            DOAService.Instance.CallRemote<ReqFormt>(Command.REQ_AREA_FT, req, Command.RET_AREA_FT, (byte[] msg) =>
            {
                RetFormt ret = ProtobufHelper.DeSerialize<RetFormt>(msg);
                ArenaDetial detail = new ArenaDetial();
                detail.userID = ret.targetId;
                detail.iconName = isArena ? StaticData.GetData<UserHeadObj>(ret.pvp_icon).user_head_icon : StaticData.GetData<UserHeadObj>(ret.icon).user_head_icon;
                // A rank of 0 or below shows the UI_pvp_weishangbang text instead of a number, and
                // an empty guild name shows the UI_button_common_53 text.
                detail.rank = ret.rank > 0 ? ret.rank.ToString() : TextCsv.Load("UI_pvp_weishangbang");
                detail.name = ret.name;
                detail.lv = ret.lv;
                detail.xianshou = ret.f_value;
                detail.power = ret.power;
                detail.guild = !string.IsNullOrEmpty(ret.guild) ? ret.guild : TextCsv.Load("UI_button_common_53");
                detail.sign = ret.sign;
                detail.vip = ret.viplv;
                detail.titleID = ret.title_id;
                // The chat and add-friend buttons are flagged only when the target is not the
                // local user's charid.
                detail.isShowChatBtnAndAddFriendBtn = ret.targetId != UserManager.Instance.UserInfo.charid;
                for (int i = 0; i < ret.heros.Count; i++)
                {
                    ArenaHeroData heroData = new ArenaHeroData();
                    heroData.heroID = ret.heros[i].hero;
                    heroData.lv = ret.heros[i].lv;
                    heroData.quality = ret.heros[i].quality;
                    heroData.star = ret.heros[i].star;
                    // Each hero's head icon comes from its fashion id through FashionData.
                    heroData.iconName = new FashionData(ret.heros[i].fashion).HeadIcon;
                    heroData.fashion = ret.heros[i].fashion;
                    detail.heroDataList.Add(heroData);
                }
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaMainDetial, detail);
            });
        }

        /// <summary>
        /// With isShow false both widgets are hidden. Ranks below 4, including 0 and negative
        /// values, use ArenaData.GetRankImage, and the image is resized to native size once loaded.
        /// For example, rank 2 shows an image and rank 4 shows the text "4".
        /// </summary>
        public static void SetRankInfo(bool isShow, int rank, Image rankImg, Text rankText)
        {
            if (isShow)
            {
                if (rank < 4)
                {
                    rankImg.gameObject.SetActive(true);
                    rankText.gameObject.SetActive(false);
                    TextureUtil.SetImageWithPng(rankImg.gameObject, ArenaData.GetRankImage(rank), GameUIPath.Common, delegate
                    {
                        rankImg.SetNativeSize();
                    });
                }
                else
                {
                    rankImg.gameObject.SetActive(false);
                    rankText.gameObject.SetActive(true);
                    rankText.text = rank.ToString();
                }
            }
            else
            {
                rankImg.gameObject.SetActive(false);
                rankText.gameObject.SetActive(false);
            }
        }
    }
}
