/*
 * Runs the achievement panel: two tab rows choose a type and subtype, and a SuperList shows that
 * subtype's achievements with their server state. Awake builds one representative config per
 * (type, subtype) and hands the list to the tab creator. Open subscribes to finish, progress and
 * award notifications, selects the start tab (the model's target achievement or the first sorted
 * entry) and requests the full list. Once the list arrives, m_hasInitServerData lets tab clicks
 * rebuild the list. RefreshList turns configs plus server entries into sorted cell data and
 * recomputes tab red dots, and Close resets state and unsubscribes.
 */
using Assets.Scripts.utils;
using DG.Tweening;
using jalvonia.game.common.ui;
using game.common;
using game.common.manager;
using MsgPb;
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui.tabButton;
using Assets.Scripts.lib.superList;

namespace game.modules.achievement
{
    public class AchievementView : ViewBase
    {   
        AchievementModel _achievementModel;
        /// <summary>
        /// Current tab selection, -1 until RefreshPanel or a tab handler sets it. RefreshList
        /// indexes ClassifiedObj with these values.
        /// </summary>
        int _nowBigType = -1;
        int _nowSubType = -1;

        /// <summary>
        /// Set only once the list request answers. It gates list building on sub tab clicks and is
        /// reset on Close.
        /// </summary>
        bool m_hasInitServerData = false;
        /// <summary>
        /// Server state keyed by achievement id. It is replaced on each list response and patched
        /// by the notification handlers.
        /// </summary>
        Dictionary<int, AchievementData> m_listServerData = null;
        /// <summary>
        /// The achievement to scroll to, taken from the model's showAchievementId. It is cleared
        /// after the list first displays it.
        /// </summary>
        AchievementObj _targetObj;

        List<AchievementItemCellData> m_listCellData;
        /// <summary>
        /// One config per (type, subtype) pair, the first of each nonempty list, sorted by rank. It
        /// drives tab creation and the default subtype choice.
        /// </summary>
        List<AchievementObj> m_listSubTypeObj;

        [UIChild("Panel_achievement_tabController_bigType")]
        TabController _tabControllerBigType = null;
        [UIChild("Panel_achievement_tabController_subType")]
        TabController _tabControllerSubType = null;
        [UIChild("Panel_achievement_tabBtnCreater")]
        AchievementTabBtnCreater _tabBtnCreater = null;

        [UIChild("Panel_achievement_pool_awardPrefab")]
        AchievementAwardPrefabPool _awardPrefabPool = null;
        [UIChild("Panel_achievement_page")]
        SuperList _superList = null;
        [UIChild("Text_num_progress")]
        Text _achProcessText;
        [UIChild("Text_num_progress_1")]
        Text _achProcessText_1;

        void Awake()
        {

            this.InitAllChildren();
            // This second progress text starts fully transparent (alpha 0), while still receiving
            // the same text as the first.
            _achProcessText_1.color = new Color(1, 1, 1, 0f);
            m_listServerData = new Dictionary<int, AchievementData>();
            m_listCellData = new List<AchievementItemCellData>();
            m_listSubTypeObj = new List<AchievementObj>();

            _tabControllerBigType.OnButtonClicked += OnBigButtonClicked;
            _tabControllerSubType.OnButtonClicked += OnSubButtonClicked;
           
            
            foreach(var typeDic in AchievementDataManager.Instance.ClassifiedObj)
            {
                foreach(var subTypeDic in typeDic.Value)
                {
                    if (subTypeDic.Value.Count > 0)
                        m_listSubTypeObj.Add(subTypeDic.Value[0]);
                }
            }
            // Sorts by rank. Equal ranks compare as equal, so their relative order is not fixed.
            m_listSubTypeObj.Sort((x, y) => { return x.achievement_rank_id.CompareTo(y.achievement_rank_id); });

            _tabBtnCreater.Init(_tabControllerBigType, _tabControllerSubType, m_listSubTypeObj);

        }

        #region event handler
        private void AchievementFinish(SimpleEvent e)//成就完成
        {
            // Creates an entry if the server has not sent one, then marks it finished with the
            // award not yet taken.
            NtfAchievementFinished ntf=(NtfAchievementFinished)e.data[0];
            int finishId=(int)ntf.id;
            AchievementObj obj = StaticData.GetData<AchievementObj>(finishId);
            if (!m_listServerData.ContainsKey(finishId))
            {
                m_listServerData.Add(finishId, new AchievementData());
            }
            m_listServerData[finishId].is_finish = true;
            m_listServerData[finishId].is_take_award = false;
            m_listServerData[finishId].timestamp = ntf.timestamp;
            if (ModuleVoAssemble.AchievementView.State == ViewState.OPENED)
            {
                RefreshAchiTotalProgress();

                    // The visible list is rebuilt only when the finished achievement's subtype
                    // matches the open subtype.
                    if (_nowSubType == obj.achievement_subType)
                    {
                        RefreshList(_nowBigType, _nowSubType);
                    }
            }
        }

        private void ProgressSync(SimpleEvent e)
        {
            NtfAchievementList ntf = (NtfAchievementList)e.data[0];
            for (int i = 0; i < ntf.achievement_list.Count; i++)
            {
                int id = (int)ntf.achievement_list[i].id;
                // Whole entries are replaced, not merged, and missing ids are added.
                m_listServerData[id]= ntf.achievement_list[i];
            }
            if (ModuleVoAssemble.AchievementView.State == ViewState.OPENED)
            {
                for (int i = 0; i < ntf.achievement_list.Count; i++)
                {
                    int id = (int)ntf.achievement_list[i].id;
                    AchievementObj obj = StaticData.GetData<AchievementObj>(id);
                        if (_nowSubType == obj.achievement_subType)
                        {
                            RefreshList(_nowBigType, _nowSubType);
                            // One refresh covers all entries, so the loop stops at the first
                            // match.
                            break;
                        }
                }
            }
        }

        private void GetAwardSucceed(SimpleEvent e)
        {
            int id = (int)e.data[0];
            if (!m_listServerData.ContainsKey(id))
            {
                m_listServerData.Add(id, new AchievementData());
            }
            AchievementObj achievementObj = StaticData.GetData<AchievementObj>(id);
            // Creates an entry if missing and marks its award taken; RefreshList then rebuilds the
            // row states.
            m_listServerData[id].is_take_award = true;

            RefreshList(_nowBigType, _nowSubType);

            RefreshTabRedData();
        }
        #endregion

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            _achievementModel = model as AchievementModel;
            _superList.gameObject.SetActive(false);
            // These three subscriptions are removed in Close, so the handlers only run between
            // Open and Close.
            EventBus.Instance.Add("ACHIEVEMENT_FINISH", AchievementFinish);
            EventBus.Instance.Add("ACHIEVEMENT_PROGRESS_SYNC", ProgressSync);
            EventBus.Instance.Add("ACHIEVEMENT_GET_AWARD_SUCCEED",GetAwardSucceed);


            // Runs before the list request answers. Tabs get selected first, and
            // OnSubButtonClicked skips list building while m_hasInitServerData is false.
            RefreshPanel();

            AchievementDataManager.Instance.ReqAchievementListMethod(new RequestAchievementList(), (rsp) =>
            {
                // The response replaces all local server data, dropping anything the handlers
                // added earlier.
                m_listServerData.Clear();
                for (int i = 0; i < rsp.achievement_list.Count; i++)
                {
                    m_listServerData.Add((int)rsp.achievement_list[i].id, rsp.achievement_list[i]);
                }

                m_hasInitServerData = true;
                // Builds the list with whatever selection the tab handlers have set by then.
                RefreshList(_nowBigType,_nowSubType);
                RefreshAchiTotalProgress();
            });
        }

        void RefreshPanel()
        {
            if (m_hasInitServerData)
            {
                RefreshAchiTotalProgress(); ;
            }

            _targetObj = null;
            if (_achievementModel.showAchievementId != 0)
            {
                _targetObj = StaticData.GetData<AchievementObj>(_achievementModel.showAchievementId);
            }
            // Without a target, the first entry of the rank-sorted list gives the big type. This
            // reads element 0, so the list must not be empty.
            _nowBigType = _targetObj == null ? m_listSubTypeObj[0].achievement_type : _targetObj.achievement_type;
            _tabControllerBigType.SetToButton(_nowBigType);
        }

        void RefreshAchiTotalProgress()
        {
            // Total counts every configured achievement, and finished counts server entries with
            // is_finish; 30 finished of 120 gives 30/120.
            int total=StaticData.GetList<AchievementObj>().Count;
            int finishCount = 0;
            foreach (var dataPair in m_listServerData)
            {
                if (dataPair.Value.is_finish)
                {
                    finishCount++;
                }
            }

            _achProcessText.text =$"{finishCount}/{total}";
            _achProcessText_1.text = $"{finishCount}/{total}";
        }


        private void OnBigButtonClicked(int bigType)
        {
            // Ignores types not in ClassifiedObj. Otherwise it rebuilds the subtype tabs for this
            // type.
            if (AchievementDataManager.Instance.ClassifiedObj.ContainsKey(bigType))
            {
                _nowBigType = bigType;
                _tabBtnCreater.ShowSubTabBtn(bigType);
                // While a target is set, its subtype is selected instead of the default;
                // _targetObj is cleared only in RefreshList.
                if (_targetObj != null)
                {
                    _tabControllerSubType.SetToButton(_targetObj.achievement_subType);
                }
                else
                {
                    _tabControllerSubType.SetToButton(GetDefaultSubType(bigType));
                }
            }
        }

        /// <summary>
        /// Returns the subtype of the first rank-sorted entry with this type, or -1 when there is
        /// none.
        /// </summary>
        int GetDefaultSubType(int bigType)
        {

            for (int i=0;i< m_listSubTypeObj.Count; i++)
            {
                if (m_listSubTypeObj[i].achievement_type == bigType)
                {
                    return m_listSubTypeObj[i].achievement_subType;
                }

            }
            return -1;
        }


        private void OnSubButtonClicked(int subType)
        {
            // Indexes ClassifiedObj by _nowBigType directly, so _nowBigType must already be a
            // valid key.
            if (AchievementDataManager.Instance.ClassifiedObj[_nowBigType].ContainsKey(subType))
            {
                _nowSubType = subType;
                if (m_hasInitServerData)
                {
                    RefreshList(_nowBigType, _nowSubType);
                }
            }
        }

        void RefreshList(int bigType, int subType, bool isKeepLocation = false)
        {
            //刷新CellDataList
            m_listCellData.Clear();
            // The list is hidden while it is rebuilt and shown again at the end.
            _superList.gameObject.SetActive(false);
            List<AchievementObj> list = AchievementDataManager.Instance.ClassifiedObj[bigType][subType];
            // Creates one cell per config of this subtype, all sharing the view's award pool.
            for (int i = 0; i < list.Count; i++)
            {
                AchievementItemCellData cellData = new AchievementItemCellData();
                cellData.index = i;
                cellData.config = list[i];
                cellData.awardPool = _awardPrefabPool;
                m_listCellData.Add(cellData);
            }
            for (int i = 0; i < m_listCellData.Count; i++)
            {
                // A finished row becomes Finish once its award is taken, else CanGet, and an
                // unfinished row becomes Unfinish. A row without server data keeps the default
                // state.
                if (m_listServerData.ContainsKey(m_listCellData[i].config.ID))
                {
                    AchievementData serverData = m_listServerData[m_listCellData[i].config.ID];
                    m_listCellData[i].serverData = serverData;
                    if (serverData.is_finish)
                    {
                        m_listCellData[i].showState = serverData.is_take_award ? AchievementShowState.Finish : AchievementShowState.CanGet;
                    }
                    else
                    {
                        m_listCellData[i].showState = AchievementShowState.Unfinish;
                    }
                }
            }

            //排序
            m_listCellData.Sort((AchievementItemCellData x, AchievementItemCellData y) =>
            {
                // Orders by showState's numeric value, then by rank id ascending; full ties
                // compare as 0.
                if (x.showState != y.showState)
                {
                    return x.showState <= y.showState ? -1 : 1;
                }
                else
                {
                    if (x.config.achievement_rank_id != y.config.achievement_rank_id)
                    {
                        return x.config.achievement_rank_id <= y.config.achievement_rank_id ? -1 : 1;
                    }
                    else
                    {
                        return 0;
                    }

                }
            });
            //刷新表现及数据
            if (_targetObj != null)
            {
                // With a target, the list scrolls to the target's sorted position. The target is
                // then cleared, so later refreshes take the normal path.
                _superList.SetData(m_listCellData);
                _superList.DisplayIndex(GetTargetIndex(m_listCellData));
                _targetObj = null;
            }
            else
            {
                // Otherwise isKeepLocation chooses between SetDataAndKeepLocation and a plain
                // SetData.
                if (isKeepLocation)
                {
                    _superList.SetDataAndKeepLocation(m_listCellData);
                }
                else
                {
                    _superList.SetData(m_listCellData);
                }
                
            }

            _superList.gameObject.SetActive(true);

            // Tab red dots are recomputed after every rebuild.
            RefreshTabRedData();
        }

        /// <summary>
        /// Returns the target's position in the sorted list; 0 when not
        /// found.
        /// </summary>
        int GetTargetIndex(List<AchievementItemCellData> cellList)
        {
            if (_targetObj != null)
            {
                for (int i = 0; i < cellList.Count; i++)
                {
                    if (cellList[i].config.ID == _targetObj.ID)
                    {
                        return i;
                    }
                }
            }

            return 0;
        }

        void RefreshTabRedData()
        {
            // Collects, keyed by subtype alone, the subtypes that have a finished achievement
            // whose award is not taken. For example, if ids 5 and 7 in subtype 3 are finished and
            // only 5 is taken, subtype 3 is flagged.
            HashSet<int> hasAwardSet = new HashSet<int>();
            AchievementObj obj;
            foreach (var item in m_listServerData)
            {
                if (item.Value.is_finish)
                {
                    if (!item.Value.is_take_award)
                    {
                        obj = StaticData.GetData<AchievementObj>(item.Key);
                        hasAwardSet.Add(obj.achievement_subType);
                    }
                }
            }
            for (int i=0;i< m_listSubTypeObj.Count; i++)
            {
                obj = m_listSubTypeObj[i];
                // Every representative pair gets its flag set, true or false, so subtypes with
                // nothing left to take are turned off too.
                AchievementDataManager.Instance.SetTabRedData(
                    obj.achievement_type, obj.achievement_subType,
                    hasAwardSet.Contains(obj.achievement_subType));
            }
        }

        public override void Close()
        {
            base.Close();
            // Reset so that a reopen waits for a fresh list response before building the list.
            m_hasInitServerData = false;
            m_listServerData.Clear();
            m_listCellData.Clear();
            // Sends ReqNotUpdate with no callback.
            AchievementDataManager.Instance.ReqAchievementNotUpdateMethod(new ReqNotUpdate(), null);
            EventBus.Instance.Remove("ACHIEVEMENT_FINISH", AchievementFinish);
            EventBus.Instance.Remove("ACHIEVEMENT_PROGRESS_SYNC", ProgressSync);
            EventBus.Instance.Remove("ACHIEVEMENT_GET_AWARD_SUCCEED", GetAwardSucceed);
        }

    }
}
