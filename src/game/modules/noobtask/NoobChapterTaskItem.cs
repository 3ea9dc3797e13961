/*
 * List cell that shows one chapter: its icon, background, title, a locked or open panel, the next
 * reward, a red dot when a reward can be claimed, and a completed marker. SetData receives a
 * ChapterTask from the list and redraws every part from it. Both look buttons open the level task
 * panel and pass the chapter's type in a PanelModelId. Icon and background names come from two
 * static maps keyed by task type, which the static constructor fills.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;
using game.modules;
using game.modules.guild.guildbosslevel;
using game.common.info.data;
using game.common;

namespace game.modules.noobtask
{
    public class NoobChapterTaskItem : SuperListCell
	{

		[UIChild("Text_chapterDes")]
		public Text _chapterDes;
		[UIChild("Text_chapterDes1")]
		public Text _chapterDes1;
		[UIChild("iconImg")]
		public Image _iconImg;
		[UIChild("Image_icon")]
		public Image _iconImg1;
		[UIChild("Text_jstj")]
		public Text _lockDes;
		[UIChild("panel_rw_lock")]
		public GameObject _lockGo;
		[UIChild("panel_rw_open")]
		public GameObject _openGo;
		[UIChild("lookBtn")]
		public Button _lookBtn;
		[UIChild("lookBtn1")]
		public Button _lookBtn1;
		[UIChild("NoobTaskBg")]
		public Image _noobTaskBg;
		[UIChild("RewardItem")]
		public BossRuleItem _item;

		[UIChild("RedDot")]
		public GameObject _redIcon;

        [UIChild("image_ylq")]
        public GameObject _completeObj;

        ChapterTask _info;
		/// <summary>
		/// Both maps cover six task types; a chapter of any other type makes the indexer in
		/// LoadIcon throw KeyNotFoundException.
		/// </summary>
		public static Dictionary<ENoobTaskType, string> _iconNameMap;
		static NoobChapterTaskItem()
		{
			_iconNameMap = new Dictionary<ENoobTaskType, string>();
			_iconNameMap.Add (ENoobTaskType.ShengXin, "task_icon_sx");
			_iconNameMap.Add (ENoobTaskType.ZhenRong, "task_icon_zr");
			_iconNameMap.Add (ENoobTaskType.QianNengDian,"task_icon_qnd");
			_iconNameMap.Add (ENoobTaskType.DuanWeiTiShen, "task_icon_sd");
			_iconNameMap.Add (ENoobTaskType.ZhanLiTiShen,"task_icon_zlts");
			_iconNameMap.Add (ENoobTaskType.RongYaoJingJi, "task_icon_ryjj");

			_BgNameMap = new Dictionary<ENoobTaskType, string>();
			_BgNameMap.Add (ENoobTaskType.ShengXin, "task_sx");
			_BgNameMap.Add (ENoobTaskType.ZhenRong, "task_zr");
			_BgNameMap.Add (ENoobTaskType.QianNengDian,"task_qnd");
			_BgNameMap.Add (ENoobTaskType.DuanWeiTiShen, "task_sd");
			_BgNameMap.Add (ENoobTaskType.ZhanLiTiShen,"task_zlts");
			_BgNameMap.Add (ENoobTaskType.RongYaoJingJi, "task_ryjj");
		}
		/// <summary>
		/// Assigned in the static constructor above, which runs before any instance or static
		/// member is used.
		/// </summary>
		public static Dictionary<ENoobTaskType, string> _BgNameMap;
		/// <summary>
		/// Children must be bound before _init, because _init adds listeners to the bound buttons.
		/// </summary>
		void Awake()
		{
			this.InitAllChildren ();
			_init();
		}

		/// <summary>
		/// Expects a ChapterTask with at least one child, since the icon, title and lock reads all
		/// use its first task.
		/// </summary>
		public override bool SetData(object info)
		{
			_info = info as ChapterTask;
			LoadIcon ();
			_refreshTask();

			ItemData reward = _info.GetReward ();
			// The reward slot's parent is hidden once every task in the chapter is finished,
			// because GetReward then returns null.
			if (reward != null) {
				_item.transform.parent.gameObject.SetActive (true);
				_item.SetData (reward);
			} else {
				_item.transform.parent.gameObject.SetActive (false);
			}
			_redIcon.SetActive (_info.HasReward ());
		    _completeObj.SetActive(_info.IsFinish());
			return base.SetData(info);
		}

		public void OnLookTask()
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			PanelModelId id = new PanelModelId ();
			// The chapter's TotalType is the key that NoobLevelTaskView.Open passes to GetChapter.
			id.Id = _info.TotalType;
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel (jalvonia.game.common.ui.ModuleVoAssemble.NoobLevelTaskPanel, id);
		}

		void _init()
		{
			_lookBtn.onClick.AddListener (OnLookTask);
			_lookBtn1.onClick.AddListener (OnLookTask);
		}

		void _refreshTask()
		{
			if (_info == null) {
				return;
			}
			_chapterDes.text = _info.GetChapterTitle ();
			// The second title label mirrors the first.
			_chapterDes1.text = _chapterDes.text;
			_lockDes.text = _info.GetLockDes ();
			// The lock state decides which of the two panels is shown; exactly one of them is
			// active.
			bool l = _info.IsLock ();
			_lockGo.SetActive (l);
			_openGo.SetActive (!l);
		}

		void LoadIcon()
		{
			ENoobTaskType type = _info.GetNoobTaskType ();
			string iconName = _iconNameMap [type];
			// SetNativeSize runs in the load callback so that it sizes the image after its new
			// texture has been set.
			TextureUtil.SetImageWithPng(_iconImg.gameObject, iconName, GameUIPath.Task, ()=>{
				_iconImg.SetNativeSize();
			});

			TextureUtil.SetImageWithPng(_iconImg1.gameObject, iconName, GameUIPath.Task, ()=>{
				_iconImg1.SetNativeSize();
			});

			string bgName = _BgNameMap [type];
			TextureUtil.SetImageWithPng(_noobTaskBg.gameObject, bgName, GameUIPath.NoobTaskIcon, ()=>{
				_noobTaskBg.SetNativeSize();
			});
			_noobTaskBg.gameObject.SetActive (true);
		}
	}
}
