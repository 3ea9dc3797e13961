/*
 * Shows the daily welfare activity as a vertical set of cells. Open requests the activity data,
 * and the reply starts two countdown timers and grows or shrinks the presented cells to match the
 * units received. Cells are taken from a small pool parked under PrefabPool or cloned from
 * PackagePrefab. Surplus cells go back to that pool, which keeps up to three, or are destroyed.
 * While enabled, the view listens on the event bus for award replies and passes each reply to the
 * cell whose award index matches.
 */
using UnityEngine;
using jalvonia.game.common.ui.model;
using System.Collections.Generic;
using game.modules.Shop;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using System;

namespace game.modules.operateactivity.dailypackage
{
	public class OADailyPackage : ViewBase
	{
        /// <summary>
        /// Event-bus key for award replies; GotAward expects e.data[0] to be a
        /// RetDynamicActivityGetAward.
        /// </summary>
        public const string DailyPackageNotifyMessage = "DailyPackageNotifyMessage";

        public GameObject PrefabPool;
        public Transform PresentRoot;
        public OADailyPackageCell PackagePrefab;
        /// <summary>
        /// Cells shown under PresentRoot, kept in the same order as msg.units so the node walk in
        /// RequestOAData pairs cell i with unit i.
        /// </summary>
        private LinkedList<OADailyPackageCell> _presentedCells = new LinkedList<OADailyPackageCell>();
        /// <summary>
        /// Spare cell instances parked under PrefabPool for reuse; ReturnCell caps this list at
        /// three.
        /// </summary>
        private LinkedList<OADailyPackageCell> _packagePrefabs = new LinkedList<OADailyPackageCell>();

        public ShopRefreshTimer _timerHDDJS;
        public ShopRefreshTimer _timerJRLB;

		public override void Open (PanelModelBase model)
        {         
            // The template and the pool root are hidden so neither appears as a list entry;
            // GetCell activates each clone itself.
            PackagePrefab.gameObject.SetActive(false);
            PrefabPool.SetActive(false);
            RequestOAData();
            base.Open (model);
		}

        void OnEnable()
        {
            // Paired with the removal in OnDisable, so award replies reach this view only while it
            // is enabled.
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add(DailyPackageNotifyMessage, GotAward);
        }

        void OnDisable()
        {
            Assets.Scripts.lib.eventBus.EventBus.Instance.Remove(DailyPackageNotifyMessage, GotAward);
        }

        private void GotAward(Assets.Scripts.lib.eventBus.SimpleEvent e)
        {
            var msg = (MsgPb.RetDynamicActivityGetAward)e.data[0];
            // Only the first cell whose award index matches the reply is updated; a reply with no
            // matching cell is ignored.
            foreach (var item in _presentedCells)
            {
                if (item.Award.index == msg.index)
                {
                    item.GetReward(msg);
                    break;
                }
            }
        }

		private void RequestOAData()
        {
            game.common.manager.OperateActivityManager.Instance.ReqOAInfo(MsgPb.DynamicActivityId.DynamicActivity_EverydayWelfare,
                (MsgPb.RetDynamicActivity msg)=>
                {
                    if (msg.ret_code == 0)
                    {
                        // The overall activity end uses a day-plus-time format, while the daily
                        // countdown shows hours only.
                        _timerHDDJS.InitTimer(msg.time_end, null, TimerShowFormot.D_HHMMSS);
                        _timerJRLB.InitTimer(msg.count_down, null, TimerShowFormot.HHMMSS);

                        if (msg.units != null && msg.units.Count > 0)
                        {
                            // Example: 5 units and 3 shown cells give diff 2, so two cells are
                            // fetched and appended; 2 units and 5 shown cells give diff -3, so the
                            // last three are returned.
                            var diff = msg.units.Count - _presentedCells.Count;
                            if(diff> 0)
                            {
                                for (int i = 0; i < diff; i++)
                                {
                                    var cell = GetCell();
                                    cell.transform.SetParent(PresentRoot, false);
                                    _presentedCells.AddLast(cell);
                                }
                            }
                            else if(diff <0)
                            {
                                diff *= -1;
                                for (int i = 0; i < diff; i++)
                                {
                                    var node = _presentedCells.Last;
                                    _presentedCells.RemoveLast();
                                    ReturnCell(node.Value);
                                }
                            }

                            // After resizing, the cell count equals msg.units.Count, so lnode is
                            // non-null on every pass and each cell gets its unit and position.
                            var lnode = _presentedCells.First;
                            for (int i = 0; i < msg.units.Count; i++)
                            {         
                                var awardInfo = msg.units[i];
                                lnode.Value.Init(awardInfo, i);
                                lnode = lnode.Next;
                            }
                        }
                        else
                        {
                            // An empty or missing unit list returns every shown cell; past the
                            // pool cap of three the rest are destroyed.
                            while (_presentedCells.Count > 0)
                            {
                                var node = _presentedCells.First;
                                _presentedCells.RemoveFirst();
                                ReturnCell(node.Value);
                            }
                        }
                    }
                });
        }

        public OADailyPackageCell GetCell()
        {
            // Reuses the front pooled cell when one exists; otherwise a fresh clone of
            // PackagePrefab is made.
            if(_packagePrefabs.Count > 0)
            {
                var node = _packagePrefabs.First;
                _packagePrefabs.RemoveFirst();
                node.Value.gameObject.SetActive(true);
                return node.Value;
            }
            else
            {
                var cell = GameObject.Instantiate<OADailyPackageCell>(PackagePrefab);
                cell.gameObject.SetActive(true);
                return cell;
            }
        }

        public void ReturnCell(OADailyPackageCell cell)
        {
            // At most three spares are kept; the pool root was hidden in Open, so parking a cell
            // there hides it without deactivating it.
            if(_packagePrefabs.Count < 3)
            {
                cell.transform.SetParent(PrefabPool.transform);
                _packagePrefabs.AddFirst(cell);
            }
            else
            {
                GameObject.Destroy(cell.gameObject);
            }
        }

        public void CloseMe()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert( jalvonia.game.common.ui.ModuleVoAssemble.UIOADailyWelfareView);
        }
	}
}
