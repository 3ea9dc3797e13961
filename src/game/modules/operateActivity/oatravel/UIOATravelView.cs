/*
 * Travel activity tab. Open requests the activity info and subscribes to the list-refresh event.
 * The reply is stored in UIOATravelDataManager, starts a countdown that closes the activity, and
 * shows the description and the sorted reward list. It also plays the list animation and updates
 * the tab red dot. Close hides the animation, disposes the timer and removes the subscription.
 */
using System.Collections.Generic;
using game.common.manager;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.eventBus;
using UnityEngine;
using UnityEngine.UI;
using MsgPb;
using game.common;
using game.modules.Shop;
using game.modules.operateActivity;

namespace game.modules.operateactivity.oatravel
{
    public class UIOATravelView : OATabPageBase
    {
        [UIChild("Image_list_fanwei")]
        private SuperList m_ScrollView;
        [UIChild("Text_introduction")]
        private Text m_EventContentText;

        [UIChild("Text_refresh_time")]
        private ShopRefreshTimer m_Timer;

        [UIChild("Panel_list_anim")]
        private GameObject m_ListAnim;

        void Awake()
        {
            this.InitAllChildren();
        }

        public override void Open(DynamicActivityId oAId)
        {
            // The page records the manager's fixed id as m_selfOAId, which the countdown's close
            // call uses. The request below uses the id passed in.
            base.Open(UIOATravelDataManager.Instance.OAId);
            OperateActivityManager.Instance.ReqOAInfo(oAId, ResponseOAInfo);
            // This subscription is added on every Open and must stay paired with the Remove in
            // Close.
            EventBus.Instance.Add(UIOATravelDataManager.RefreshOATravelDataList, RefreshDataList);
        }

        public override void Close()
        {
            m_ListAnim.SetActive(false);
            base.Close();
            m_Timer.Dispose();
            EventBus.Instance.Remove(UIOATravelDataManager.RefreshOATravelDataList, RefreshDataList);
        }

        private void ResponseOAInfo(RetDynamicActivity data)
        {
            UIOATravelDataManager.Instance.OATravelInfoData = data;
            m_Timer.InitTimer(data.count_down, () =>
            {
                OperateActivityManager.Instance.CloseOperateActivity(m_selfOAId);
            });
            m_EventContentText.text = data.activity_desc;
            m_ScrollView.SetData(SortData(data.units));
            m_ListAnim.SetActive(true);
            UIOATravelDataManager.Instance.UpdateTabRedDotState();
        }

        private void RefreshDataList(SimpleEvent se)
        {
            // Runs after a claim and re-sorts the stored units, whose states the data manager has
            // already updated.
            m_ScrollView.SetData(SortData(UIOATravelDataManager.Instance.OATravelInfoData.units));
        }


        private List<AwardUnit> SortData(List<AwardUnit> data)
        {
            // Sorts in place and returns the same list. Claimable units (1) come first, then
            // unclaimed (0), then claimed (2), each group by ascending index. For example,
            // state/index pairs 0/1, 2/2, 1/3 and 1/4 become indexes 3, 4, 1, 2.
            data.Sort((AwardUnit a, AwardUnit b) =>
            {
                if (a.award_state < b.award_state)
                {
                    if (a.award_state == 1)
                    {
                        return -1;
                    }
                    else if (a.award_state == 0)
                    {
                        if (b.award_state == 2)
                        {
                            return -1;
                        }
                        else if (b.award_state == 1)
                        {
                            return 1;
                        }
                    }
                }
                else if (a.award_state > b.award_state)
                {
                    if (a.award_state == 1)
                    {
                        return -1;
                    }
                    else if (a.award_state == 2)
                    {
                        return 1;
                    }
                }
                return a.index - b.index;
            });
            return data;
        }
    }
}
