/*
 * Tab page for the discount activity. Open only requests the activity info, and ResponseOAInfo
 * does the real opening: it stores the response in UIOADiscountManager, loads the banner, starts
 * the closing countdown and sets the description. Server pushes of remaining server counts update
 * the stored items and redraw the list in place. Rows rendered from those items perform the
 * purchases themselves.
 */
using UnityEngine;
using Assets.Scripts.lib.superList;
using System.Collections.Generic;
using jalvonia.game.common;
using game.modules.Shop;
using game.common;
using jalvonia.game.common.network;
using game.common.manager;
using game.common.timer;

namespace game.modules.operateactivity.oadiscount
{
    public class UIOADiscountView : operateActivity.OATabPageBase
    {
        #region UI comp
        [UIChildAttribute("Panel_fanwei")]
        SuperList m_ScrollView;
        [UIChildAttribute("Text_introduction")]
        UnityEngine.UI.Text m_EventContentText;
        [UIChildAttribute("Text_refresh_time")]
        ShopRefreshTimer m_Timer;
        [UIChildAttribute("Image_banner")]
        GameObject m_BannerBg;
        #endregion

        string m_BannerImgName;

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            // Registered in Awake, so pushes arrive even before the first response;
            // NtfSellingProInfo skips them until OADiscountInfoData has been set.
            NetService.Instance().RegisterFeedback(Command.NTF_SELLING_PRO_TIMES, NtfSellingProInfo);
            m_BannerBg.SetActive(false);
        }

        /// <summary>
        /// The page is opened only when the response arrives, so base.Open waits for data.
        /// </summary>
        public override void Open(MsgPb.DynamicActivityId oAId)
        {
            OperateActivityManager.Instance.ReqOAInfo(UIOADiscountManager.Instance.OAId, ResponseOAInfo);
        }

        public override void Close()
        {
            base.Close();
            // Stops the countdown so its close callback does not fire after the page has closed.
            m_Timer.Dispose();
        }

        void ResponseOAInfo(MsgPb.RetDynamicActivity data)
        {
            base.Open(UIOADiscountManager.Instance.OAId);

            // Stored before anything else reads it; the rows' purchase replies and
            // NtfSellingProInfo both update this object.
            UIOADiscountManager.Instance.OADiscountInfoData = data;
            m_BannerImgName = OperateActivityManager.Instance.GetOAData(UIOADiscountManager.Instance.OAId, true).specialUnit.backgroud;
            // With a banner name, the banner appears only after its image has loaded; without one,
            // it is shown at once.
            if (!string.IsNullOrEmpty(m_BannerImgName))
            {
                TextureUtil.SetImageWithPng(m_BannerBg, m_BannerImgName, GameUIPath.LoadBg, () =>
                {
                    m_BannerBg.SetActive(true);
                });
            }
            else
            {
                m_BannerBg.SetActive(true);
            }

            // An expired activity closes right away and skips the timer and description.
            if (data.count_down <= 0)
            {
                OperateActivityManager.Instance.CloseOperateActivity(m_selfOAId);
                return;
            }

            // The countdown closes the activity when it reaches zero, showing days, hours, minutes
            // and seconds.
            m_Timer.InitTimer(data.count_down, () =>
            {
                OperateActivityManager.Instance.CloseOperateActivity(m_selfOAId);
            }, TimerShowFormot.DHHMMSS);

            m_EventContentText.text = data.activity_desc;
            for (int i = 0; i < data.selling_pro_extra_param.items.Count; i++)
            {
                if (data.selling_pro_extra_param.items[i].svr_limit != -1)
                {
                    return;
                }
            }
            SetListInfo(data.selling_pro_extra_param.items);
        }

        void SetListInfo(List<MsgPb.SellingItem> units)
        {
            m_ScrollView.SetData<MsgPb.SellingItem>(units);            
        }

        /// <summary>
        /// Before the first response there is nothing to patch, so the push is ignored.
        /// </summary>
        void NtfSellingProInfo(byte[] bytes)
        {
            MsgPb.RetDynamicActivity srcData = UIOADiscountManager.Instance.OADiscountInfoData;
            if (srcData == null)
            {
                return;
            }

            MsgPb.NtfSellingProTimes recData = ProtobufHelper.DeSerialize<MsgPb.NtfSellingProTimes>(bytes);
            for (int i=0;i< recData.times_info.Count;i++)
            {
                MsgPb.TimesInfo info = recData.times_info[i];
                // Each entry overwrites svr_limit on the item at its index; other fields keep
                // their stored values.
                srcData.selling_pro_extra_param.items[info.index].svr_limit = info.times;
            }
            // Redraws the rows from the patched items while keeping the scroll position.
            m_ScrollView.SetDataAndKeepLocation(srcData.selling_pro_extra_param.items);
        }
    }

}
