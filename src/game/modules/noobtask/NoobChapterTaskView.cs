/*
 * Panel that lists every chapter. Open asks the server for the task list, and the reply dispatches
 * GET_NOOBTASKS, which fills the list sorted by claimable reward and then by chapter order.
 * TAKE_NOOBTAK also rebuilds the sorted list but keeps the scroll position. The listeners are
 * added on enable and removed on disable, so they react only while the panel is active. Close
 * replaces the data with an empty list.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using UnityEngine;
using game.data;
using game.common.info.data;
using System.Linq;

namespace game.modules.noobtask
{
    public class NoobChapterTaskView : ViewBase
	{
		[UIChild("super_list")]
		public SuperList _superList;
		[UIChild("single_model")]
		public GameObject _pfbgo;

		public GameObject _leftBtn;
		public GameObject _righBtn;

		/// <summary>
		/// A shared empty list, used by Close to clear the cells.
		/// </summary>
		List<ChapterTask> _emptyTasks = new List<ChapterTask>();
		void Awake()
		{
			this.InitAllChildren();
			Init ();
		}

		void OnDisable()
		{
			EventBus.Instance.Remove (NoobTaskProxy.GET_NOOBTASKS, GetNoobTasks);
			EventBus.Instance.Remove (NoobTaskProxy.TAKE_NOOBTAK, TakeNoobTask);
		}

		void OnEnable()
		{
			EventBus.Instance.Add (NoobTaskProxy.GET_NOOBTASKS, GetNoobTasks);
			EventBus.Instance.Add (NoobTaskProxy.TAKE_NOOBTAK, TakeNoobTask);
		}

		public override void Open (PanelModelBase model)
		{
			// The request is sent before base.Open; the list is filled later, when the reply
			// raises GET_NOOBTASKS.
			NoobTaskProxy.Instance.RequestGetNoobTask ();
			base.Open (model);
		}

		public override void Close ()
		{
			_superList.SetData (_emptyTasks);
			_pfbgo.SetActive (false);
			base.Close ();
		}

		public void GetNoobTasks(SimpleEvent data)
		{
			List<ChapterTask> lstTask = NoobTaskProxy.Instance.GetChapters().Values.ToList();
			lstTask.Sort (SortChapterTask);
			_superList.SetData (lstTask);
			// The template cell stays hidden once real cells exist.
			_pfbgo.SetActive (false);
		}

		public void TakeNoobTask(SimpleEvent data)
		{
			List<ChapterTask> lstTask = NoobTaskProxy.Instance.GetChapters().Values.ToList();
			lstTask.Sort (SortChapterTask);
			_superList.SetDataAndKeepLocation (lstTask);
		}

        /// <summary>
        /// Each button moves the visible index by four cells: left adds 4 and right subtracts 4.
        /// </summary>
        public void OnLeftClick(GameObject go){
			SoundPlay.Instance.PlayEffectByID (5);
			_superList.DisplayIndex (_superList.showIndex + 4);
		}

		public void OnRightClick(GameObject go){
			SoundPlay.Instance.PlayEffectByID (5);
            _superList.DisplayIndex (_superList.showIndex - 4);
		}

		void Init()
		{
			UIEventListener.Get (_leftBtn).onClick = OnLeftClick;
			UIEventListener.Get (_righBtn).onClick = OnRightClick;
		}
		/// <summary>
		/// Chapters with a claimable reward come first, and ties are broken by ascending
		/// TotalOrder. For example, A (order 2, claimable) sorts before B (order 1, nothing to
		/// claim), while B sorts before C (order 3, nothing to claim).
		/// </summary>
		int SortChapterTask(ChapterTask a, ChapterTask b)
		{
			if (a.HasReward () && !b.HasReward ()) {
				return -1;
			}
			if (!a.HasReward () && b.HasReward ()) {
				return 1;
			}
			if (a.HasReward () == b.HasReward ()) {
				if(a.TotalOrder > b.TotalOrder)
				{
					return 1;
				}
				else if(a.TotalOrder < b.TotalOrder)
				{
					return -1;
				}
			    return 0;
			}
			return 0;
		}
	}
}
