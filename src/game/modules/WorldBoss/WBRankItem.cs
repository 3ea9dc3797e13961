/*
 * Renders one row of the world boss ranking from a WBRankItemData, and WBRankView also uses it for
 * its own-rank panel. SetData stores the data and pushes its fields through setter-only
 * properties. Each property updates one optional UI element and does nothing when that element is
 * unassigned. Ranks 1 to 3 appear as an image when one is wired; other ranks appear as text. When
 * the inspector flag is set, clicking the row looks up the player or guild behind it from the
 * stored data, so SetData has to run before any click.
 */
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.modules.share;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using WorldBoss;

namespace game.modules.WorldBoss
{
    public class WBRankItem : SuperListCell
    {
        /// <summary>
        /// Last data passed to SetData. TextRank and ShowDetail read it, and it stays null until
        /// the first SetData.
        /// </summary>
        private WBRankItemData m_data;

        /// <summary>
        /// Read only once, in Awake, so changing it afterwards neither adds nor removes the click
        /// handler.
        /// </summary>
        [SerializeField]
        [Header("点击是否显示详情")]
        bool m_clickIsShowDetail;
        [Header("排行")]
        [SerializeField]
        private Image m_imageRank;
        [Header("排行")]
        [SerializeField]
        private Text m_textRank;
        [Header("VIP")]
        [SerializeField]
        private Text m_textVip;
        [SerializeField]
        [Header("玩家名")]
        private Text m_textName;
        [SerializeField]
        [Header("伤害")]
        private Text m_textDamage;

        /// <summary>
        /// Shows the rank image only for ranks 1 to 3, loading the picture ArenaData gives for that
        /// rank, and calls SetActive only when visibility changes. For example, rank 2 shows the
        /// image, while ranks 0, -1 and 7 hide it.
        /// </summary>
        private int ImageRank
        {
            set
            {
                if (m_imageRank != null)
                {
                    bool b = value > 0 && value <= 3;
                    if (m_imageRank.gameObject.activeSelf != b)
                    {
                        m_imageRank.gameObject.SetActive(b);
                    }

                    if (b)
                    {
                        TextureUtil.SetImageWithPng(m_imageRank.gameObject, ArenaData.GetRankImage(value), GameUIPath.Common);
                    }
                }

            }
        }

        private int TextRank
        {
            set
            {
                if (m_textRank != null)
                {
                    // Text is the fallback for the image. It is shown when no image is wired or
                    // the rank is outside 1 to 3, so rank 2 hides the text when an image exists
                    // but shows "2" when it does not.
                    bool b = m_imageRank == null || value <= 0 || value > 3;
                    if (m_textRank.gameObject.activeSelf != b)
                    {
                        m_textRank.gameObject.SetActive(b);
                    }

                    if (b)
                    {
                        // 0 and -1 are the special ranks the view gives its own row: 0 for a built
                        // placeholder and -1 when the server sent rank -1. Each gets a localized
                        // label, and for -1 the key depends on m_data's rank type, which is why
                        // SetData assigns m_data first.
                        if (value == 0)
                        {
                            m_textRank.text = TextCsv.Load("UI_daily_boss_51");
                        }
                        else if (value == -1)
                        {
                            if (m_data != null && m_data.rankType == WorldBossRankType.PersonalRank)
                            {
                                m_textRank.text = TextCsv.Load("UI_daily_boss_49");
                            }
                            else
                            {
                                m_textRank.text = TextCsv.Load("UI_daily_boss_50");
                            }
                        }
                        else
                        {
                            m_textRank.text = value.ToString();
                        }
                    }
                }
            }
        }

        private int TextVip
        {
            set
            {
                if (m_textVip != null)
                {
                    // Toggles the parent of the VIP text, so a level of 0 or less hides the whole
                    // VIP container and leaves the old text unchanged.
                    m_textVip.transform.parent.gameObject.SetActive(value > 0);
                    if (value > 0)
                    {
                        m_textVip.text = value.ToString();
                    }
                }
            }
        }

        private string TextName
        {
            set
            {
                if (m_textName != null)
                {
                    m_textName.text = value;
                }
            }
        }

        private string TextDamage
        {
            set
            {
                if (m_textDamage != null)
                {
                    m_textDamage.text = value;
                }
            }
        }

        /// <summary>
        /// Children are initialized before the optional click handler is attached to this object.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            if (m_clickIsShowDetail)
            {
                PointerClickComponent.Get(gameObject).OnClick = ShowDetail;
            }
        }

        /// <summary>
        /// For personal ranks, requests player info unless the row is the current character. For
        /// guild ranks, searches by guild id, alerts when the search returns no items, and
        /// otherwise opens the guild details panel with the first match.
        /// </summary>
        private void ShowDetail(GameObject obj)
        {
            if (m_data.rankType == WorldBossRankType.PersonalRank)
            {
                if (m_data.id != UserManager.Instance.UserInfo.charid)
                {
                    game.modules.ranking.UITotalRankingListManager.Instance.RequestPlayerInfo(m_data.id, false);
                }
            }
            else if (m_data.rankType == WorldBossRankType.GuildRank)
            {
                ReqConsortiaSearch req = new ReqConsortiaSearch();
                req.id = m_data.id;
                guild.GuildManager.Instance.ReqGuildSearch(req, (retCallback) =>
                {
                    if (retCallback.items.Count == 0)
                    {
                        AlertPup.Instance().Alert(guild.GuildTextConst.GuildListViewText1);
                        return;
                    }
                    var _listGuildData = new guild.ListGuildData(retCallback.items[0]);
                    guild.GuildDebug.LogClientNomal("打开公会详细面板");
                    var model = new guild.guildList.GuildDetailsModel();
                    model.GuildData = _listGuildData;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildDetailView, model);
                });
            }
        }

        /// <summary>
        /// Expects a WBRankItemData. m_data is assigned before the setters because TextRank reads
        /// its rank type. WorldBossTools builds the damage text from the show type, the damage and
        /// the boss max HP.
        /// </summary>
        public override bool SetData(object _data)
        {
            m_data = _data as WBRankItemData;

            ImageRank = m_data.rank;
            TextRank = m_data.rank;
            TextVip = m_data.vip;
            TextName = m_data.name;
            TextDamage = WorldBossTools.GetValueString(m_data.valueShowType, m_data.damage, m_data.bossMaxHp);

            return base.SetData(_data);
        }
    }

    /// <summary>
    /// Row model shared by the list cells and the own-rank panel; rank also carries the special
    /// values 0 and -1.
    /// </summary>
    public class WBRankItemData
    {
        public WorldBossRankType rankType;
        public ValueShowType valueShowType;
        public int rank;
        public ulong id;
        public string name;
        public int vip;
        public long damage;
        public long bossMaxHp;

        public WBRankItemData()
        {
        }

        public WBRankItemData(WorldBossRankType _rankType, ValueShowType _valueShowType, long _bossMaxHp, int _rank, ulong _id, string _name, long _damage, int _vip = 0)
        {
            rankType = _rankType;
            valueShowType = _valueShowType;
            bossMaxHp = _bossMaxHp;
            rank = _rank;
            id = _id;
            name = _name;
            damage = _damage;
            vip = _vip;
        }

        /// <summary>
        /// Copies a server RankItem, taking vip from vip_level, while the rank type, show type and
        /// boss max HP come from the caller.
        /// </summary>
        public WBRankItemData(WorldBossRankType _rankType, ValueShowType _valueShowType, long _bossMaxHp, RankItem _rankItem)
        {
            rankType = _rankType;
            valueShowType = _valueShowType;
            bossMaxHp = _bossMaxHp;
            rank = _rankItem.rank;
            id = _rankItem.id;
            name = _rankItem.name;
            damage = _rankItem.damage;
            vip = _rankItem.vip_level;
        }
    }

}
