/*
 * Builds the guild badge list for one state tab. It asks the server for the guild's owned icon
 * IDs, sorts every configured badge into owned, buyable or locked, and hands only the requested
 * group to the super list. Setup does this work inside the server callback, so the list changes
 * only once the reply arrives. Each shown BadgeUIData gets NeedRefreshCallback attached to its
 * NeedRefresh delegate, and a cell that raises it is forwarded outward through OnListNeedRefresh
 * so the owning view can reload the page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildInfo
{
    /// <summary>
    /// 半包的Node，用于展示Tab和徽章的List
    /// </summary>
    public class NodeGuildBadgeList : MonoBehaviour
    {
        /// <summary>
        /// 所有徽章数据
        /// </summary>
        private List<SocietyBadgeObj> m_allBadgeData = new List<SocietyBadgeObj>();
        /// <summary>
        /// 超级列表
        /// </summary>
        [UIChildAttribute("super_list")]
        private Assets.Scripts.lib.superList.SuperList m_superlist = null;
        /// <summary>
        /// 徽章Model
        /// </summary>
        [UIChildAttribute("single_model")]
        private WidgetSingleBadge m_badgeModel = null;
        /// <summary>
        /// UI中保存的徽章数据
        /// </summary>
        private List<WidgetSingleBadge> m_allBadgetUI = new List<WidgetSingleBadge>();
        /// <summary>
        /// 徽章当前状态
        /// </summary>
        private List<BadgeUIData> m_currentData = new List<BadgeUIData>();
        /// <summary>
        /// 徽章状态变化后，用该事件刷新页面
        /// </summary>
        public event DOnListNeedRefresh OnListNeedRefresh;
        #region unity method
        private void Awake()
        {
            this.InitAllChildren();
            // Every configured badge is loaded once here; each Setup call regroups this same list.
            m_allBadgeData = StaticData.GetList<SocietyBadgeObj>();
        }
        private void Start()
        {
            m_badgeModel.gameObject.SetActive(false);
        }
        #endregion
        #region public method
        public void Setup(EBadgeStateType badgeStateType)
        {
            // The callback closes over three lists created fresh on each call, so every request
            // fills its own set.
            List<BadgeUIData> unlockBadge = new List<BadgeUIData>();
            List<BadgeUIData> lockBadge = new List<BadgeUIData>();
            List<BadgeUIData> canbuyBadge = new List<BadgeUIData>();
            GuildDebug.LogClientNomal("请求公会徽章列表");
            MsgPb.ReqConsortiaIconList reqGuildIconList = new MsgPb.ReqConsortiaIconList();
            GuildManager.Instance.ReqGuildIconList(reqGuildIconList, retCallback =>
             {
                 GuildDebug.LogClientNomal("返回公会徽章列表成功");
                 for (int i = 0; i < m_allBadgeData.Count; i++)
                 {
                     // The order of checks decides the group: a badge whose ID is in the server's
                     // icon list, or that CheckBadgeIsUnlock passes, counts as owned even if it is
                     // also buyable. For example, a gold-unlock badge already in retCallback.icon
                     // lands in unlockBadge, not canbuyBadge.
                     if (retCallback.icon.Contains(m_allBadgeData[i].ID))
                     {
                         unlockBadge.Add(new BadgeUIData(m_allBadgeData[i], EBadgeStateType.AlreadyHave));
                         continue;
                     }
                     if (SocietyBadgeObj.CheckBadgeIsUnlock(m_allBadgeData[i]))
                     {
                         unlockBadge.Add(new BadgeUIData(m_allBadgeData[i], EBadgeStateType.AlreadyHave));
                         continue;
                     }
                     // Remaining badges with a gold or diamond unlock type are buyable, and every
                     // other unlock type ends up locked.
                     if (m_allBadgeData[i].unlock_type == (int)EUnlockBadgeType.UseGoldUnlock || m_allBadgeData[i].unlock_type == (int)EUnlockBadgeType.UserDiamondUnlock)
                     {
                         canbuyBadge.Add(new BadgeUIData(m_allBadgeData[i], EBadgeStateType.CanBuy));
                         continue;
                     }
                     else
                     {
                         lockBadge.Add(new BadgeUIData(m_allBadgeData[i], EBadgeStateType.Lock));

                     }
                 }
                 // Detaches the handler from the previous group's entries before they are dropped,
                 // so a stale BadgeUIData can no longer fire OnListNeedRefresh.
                 if (m_currentData.Count > 0)
                 {
                     foreach (var child in m_currentData)
                     {
                         child.NeedRefresh -= NeedRefreshCallback;
                     }
                     m_currentData.Clear();
                 }
                 // The requested state picks which of the three groups becomes the current data,
                 // and the other two are discarded.
                 switch (badgeStateType)
                 {
                     case EBadgeStateType.AlreadyHave:
                         m_currentData = unlockBadge;
                         break;
                     case EBadgeStateType.CanBuy:
                         m_currentData = canbuyBadge;
                         break;
                     case EBadgeStateType.Lock:
                         m_currentData = lockBadge;
                         break;
                     default:
                         m_currentData = null;
                         break;
                 }
                 // Attaching here lets a cell whose use or buy succeeds reach NeedRefreshCallback
                 // through the BadgeUIData it was given.
                 foreach (var child in m_currentData)
                 {
                     child.NeedRefresh += NeedRefreshCallback;
                 }
                 m_superlist.SetData(m_currentData);
             });
        }
        #endregion
        #region private method
        /// <summary>
        /// 需要刷新界面的回调方法
        /// </summary>
        private void NeedRefreshCallback()
        {
            // The call only forwards when a listener is subscribed; with none, a badge change does
            // nothing here.
            if (OnListNeedRefresh != null)
            {
                OnListNeedRefresh();
            }
        }

        private void ShowBadges(List<SocietyBadgeObj> datas, EBadgeStateType badgeStateType)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                BadgeUIData model = new BadgeUIData(datas[i], badgeStateType);
            }
        }
        public delegate void DOnListNeedRefresh();
        #endregion
    }

    /// <summary>
    /// Pairs a configured badge with the state group it was sorted into. WidgetSingleBadge reads
    /// both fields and calls NeedRefresh after a successful change.
    /// </summary>
    public class BadgeUIData
    {
        public BadgeUIData(SocietyBadgeObj data, EBadgeStateType type)
        {
            BadgeData = data;
            BadgeState = type;
        }
        public SocietyBadgeObj BadgeData { get; private set; }

        public EBadgeStateType BadgeState { get; private set; }

        public DNeedRefresh NeedRefresh;

        public delegate void DNeedRefresh();
    }
}
