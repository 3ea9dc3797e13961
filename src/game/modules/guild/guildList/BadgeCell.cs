/*
 * Shows a badge icon as a super list cell and treats any badge with unlock_type above zero as
 * locked. A locked cell shows the lock image, never shows the selection frame and ignores clicks.
 * From Awake until OnDestroy, each cell listens for the GUILD_CREATE_OPEN_REFRESH event and
 * redraws its icon from the stored badge when it fires.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace game.modules.guild.guildList
{
    public class BadgeCell : SuperListCell
    {
        /// <summary>
        /// 徽章图标
        /// </summary>
        [UIChildAttribute("this")]
        private UIItem m_uiItem = null;
        /// <summary>
        /// 选择框
        /// </summary>
        [UIChildAttribute("Image_choose")]
        private Image m_imagePitchOn = null;
        /// <summary>
        /// 锁定框
        /// </summary>
        [UIChildAttribute("Image_lock")]
        private Image m_imageLock = null;
        /// <summary>
        /// 徽章数据
        /// </summary>
        private SocietyBadgeObj m_badgeData = null;

        /// <summary>
        /// 徽章数据
        /// </summary>
        public SocietyBadgeObj BadgeData
        {
            get
            {
                return m_badgeData;
            }
        }
        private void Awake()
        {
            this.InitAllChildren();
            // Both overlays start hidden; SetData and SetSelected switch them on later.
            m_imageLock.gameObject.SetActive(false);
            m_imagePitchOn.gameObject.SetActive(false);
            EventBus.Instance.Add("GUILD_CREATE_OPEN_REFRESH", OnViewOpenNeedRefreshIcon);
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove("GUILD_CREATE_OPEN_REFRESH", OnViewOpenNeedRefreshIcon);
        }
        private void OnViewOpenNeedRefreshIcon(SimpleEvent obj)
        {
            // A cell that has not received data yet has nothing to redraw.
            if (m_badgeData == null)
            {
                return;
            }
            m_uiItem.SetIcon(m_badgeData.badge_icon);
        }

        public override bool SetData(object _data)
        {
            m_badgeData = _data as SocietyBadgeObj;
            m_uiItem.SetIcon(m_badgeData.badge_icon);
            m_imageLock.gameObject.SetActive(m_badgeData.unlock_type > 0);
            return base.SetData(_data);
        }
        public override void SetSelected(bool _value)
        {
            base.SetSelected(_value);
            if (m_badgeData == null)
            {
                return;
            }
            // For a locked badge the frame stays off even when _value is true; an unlocked badge
            // follows _value.
            m_imagePitchOn.gameObject.SetActive(m_badgeData.unlock_type > 0 ? false : _value);
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            // Returning before the base call means a locked cell's click never reaches the super
            // list's own click handling.
            if (m_badgeData.unlock_type > 0)
            {
                return;
            }
            base.OnPointerClick(eventData);
        }
    }
}
