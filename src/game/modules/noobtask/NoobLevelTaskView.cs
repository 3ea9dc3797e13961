/*
 * Panel for one chapter's level tasks. Open needs a PanelModelId whose Id is a chapter TotalType.
 * It fetches that chapter, fills the list with its tasks and sets the title and story text. While
 * the panel is enabled, GET_NOOBTASKS redraws the cells and keeps the scroll position; that event
 * is raised after the task list loads and after a successful claim. Close empties the list, and
 * the close button calls Back.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using game.modules.guild.guildbosslevel;

namespace game.modules.noobtask
{
    public class NoobLevelTaskView : ViewBase
	{

		[UIChild("Text_rwname")]
		public Text _chapterTitle;
		[UIChild("Text_rwsm")]
		public Text _des;
		[UIChild("super_list")]
		public SuperList _superList;
		[UIChild("Panel_single_model")]
		public GameObject _pfb;
		[UIChild("btn_rw_close")]
		public GameObject _closeBtn;
		public ChapterTask _taskInfo;
		void Awake()
		{
			this.InitAllChildren();
			Init ();
		}

		void OnDisable()
		{
			EventBus.Instance.Remove (NoobTaskProxy.GET_NOOBTASKS, GetNoobTasks);
		}

		void OnEnable()
		{
			EventBus.Instance.Add (NoobTaskProxy.GET_NOOBTASKS, GetNoobTasks);
		}

		public override void Open (PanelModelBase model)
		{
			PanelModelId pm = model as PanelModelId;
			// Any other model type returns before base.Open, so the panel is not opened.
			if (pm == null) {
				return;
			}
			// The id is the TotalType that NoobChapterTaskItem sends.
			_taskInfo = NoobTaskProxy.Instance.GetChapter (pm.Id);
			_superList.SetData (_taskInfo.GetAllLevelTask ());
			RefreshViewInfo ();
			_pfb.SetActive (false);
			base.Open (model);
		}

		public override void Close ()
		{
			_superList.SetData (new List<LevleTask>());
			base.Close ();
		}

		void OnBack(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID (52);
			Back ();
		}

		public void OnTakeTask(SimpleEvent data)
		{
			int taskId = (int)data.data [0];
		}

		public void GetNoobTasks(SimpleEvent data)
		{
			// The same ChapterTask instance is updated in place by the proxy, so reloading its
			// task list picks up the new states.
			_superList.SetDataAndKeepLocation (_taskInfo.GetAllLevelTask ());
		}

		void Init()
		{
			UIEventListener.Get (_closeBtn).onClick = OnBack;
		}

		void RefreshViewInfo()
		{
			if (_taskInfo == null) {
				return;
			}
			_des.text = _taskInfo.GetDes ();
			_chapterTitle.text = _taskInfo.GetChapterTitle ();
		}
	}
}
