/*
 * List cell for a single level task. It shows the description, the progress text, one of the go,
 * take or complete buttons chosen by state, the reward icons and a card image for the task type.
 * Take sends a claim request; on success the proxy marks the task finished and calls
 * ResponseReward, which redraws the buttons and opens the acquire-goods panel with the task's
 * rewards. Go hands the task to NoobTaskHelper.OnLookTask. Reward cells are created from a prefab
 * the first time they are needed, kept in _items, and filled again on later refreshes.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using game.modules.guild.guildbosslevel;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;

namespace game.modules.noobtask
{
    public class NoobLevelTaskItem : SuperListCell
	{
		[UIChild("Texe_rwm")]
		public Text _des;
		[UIChild("Texe_processDes")]
		public Text _processDes;

		[UIChild("Btn_go")]
		public GameObject _goBtn;
		[UIChild("Btn_take")]
		public GameObject _takeBtn;
		[UIChild("Btn_Complete")]
		public GameObject _completeBtn;

		[UIList("Rewards_0",1,2)]
		public List<GameObject> _rewardItems;
		[UIChild("Image_rw_card")]
		public Image _imageRwCard;

		LevleTask _info;
		/// <summary>
		/// Holds the reward cells created so far; index i is reused for reward slot i on later
		/// refreshes.
		/// </summary>
		public List<BossRuleItem> _items = new List<BossRuleItem>();
		void Awake(){
			this.InitAllChildren ();
			Init ();
		}

		public override bool SetData (object info)
		{
			_info = info as LevleTask;
			RefreshTask ();
			return base.SetData (info);
		}

		public void GetTakeTask(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			NoobTaskProxy.Instance.RequestTakeTask (_info.Id, ResponseReward);
		}

		/// <summary>
		/// Called only after the server returned retcode 0 and the task was set to state 3, so the
		/// refresh shows the complete button.
		/// </summary>
		public void ResponseReward()
		{
			RefreshTaskBtn ();
            UIAcquireGoodsModel model = new UIAcquireGoodsModel();
            List<game.common.info.data.ItemData> lstItem = _info.GetRewards();
            // The rewards are copied into a new list, so the panel model does not hold the task's
            // own reward list.
            List<game.common.info.data.ItemData> lstTotal = new List<game.common.info.data.ItemData>();
            for (int i = 0; i < lstItem.Count; i += 1)
            {
                game.common.info.data.ItemData itemData = lstItem[i];
                lstTotal.Add(itemData);
            }
            model.itemList = lstTotal;
            model.dataType = game.common.info.data.DataType.ITEM;
            DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.acquireGoods,model);
		}

		void OnLookTask(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			NoobTaskHelper.OnLookTask (_info);
		}

		void RefreshTask()
		{
			_des.text = _info.GetChildTaskDes ();
			_processDes.text = _info.GetProgressDes ();
			RefreshTaskBtn ();
			RefreshTaskReward ();
            LoadIcon();
		}

        void RefreshTaskReward()
		{
			// Every slot is hidden first, and slots past the reward count stay hidden. An existing
			// cell is reparented under its slot at creation, so activating its parent shows the
			// slot again.
			List<game.common.info.data.ItemData> rewards = _info.GetRewards ();
			int rLength = _rewardItems.Count;
			for (int i = 0; i < rLength; ++i) {
				_rewardItems [i].SetActive (false);
				if (i >= rewards.Count) {
					continue;
				}

				game.common.info.data.ItemData itemData = rewards [i];
				if (i < _items.Count) {
					_items [i].transform.parent.gameObject.SetActive (true);
					_items [i].SetData (itemData);
				} else {
                    _rewardItems[i].SetActive(true);
                    Transform rewardParent = _rewardItems[i].transform;
                    // The prefab loads through a callback; itemData and rewardParent are locals of
                    // this iteration, so each callback fills its own slot.
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (go) =>
                    {
                        BossRuleItem bri = go.AddComponent<BossRuleItem>();
                        ((RectTransform)go.transform).pivot = new Vector2(0.5f, 0.5f);
                        bri.transform.SetParent(rewardParent);
                        bri.transform.localScale = Vector3.one;
                        bri.transform.localPosition = Vector3.zero;
                        bri.SetData(itemData);
                        _items.Add(bri);
                    }, true);
				}
			}
		}

		/// <summary>
		/// Each of the three known states shows exactly one button; any other state value hides all
		/// three.
		/// </summary>
		void RefreshTaskBtn()
		{
			ENoobTaskState state = _info.GetTaskState ();
			_goBtn.SetActive (state == ENoobTaskState.EState_Go);
			_takeBtn.SetActive (state == ENoobTaskState.EState_CanAward);
			_completeBtn.SetActive (state == ENoobTaskState.EState_Finished);
		}

        void LoadIcon()
        {
            ENoobTaskType type = _info.GetNoobType ();
			// Uses this class's own card map, not the chapter cell's icon map; a type missing from
			// it throws KeyNotFoundException.
			string iconName = _iconNameMap[type];
			TextureUtil.SetImageWithPng(_imageRwCard.gameObject, iconName, GameUIPath.Task, ()=>{
				_imageRwCard.SetNativeSize();
			});

        }

        /// <summary>
        /// Only take and go get listeners; the complete button has no click action.
        /// </summary>
        void Init(){
			UIEventListener.Get (_takeBtn).onClick = GetTakeTask;
			UIEventListener.Get (_goBtn).onClick = OnLookTask;
		}

		public static Dictionary<ENoobTaskType, string> _iconNameMap = new Dictionary<ENoobTaskType, string>()
		{
			{ENoobTaskType.ShengXin, "task_rw_sx"},
			{ENoobTaskType.ZhenRong, "task_rw_zr"},
			{ENoobTaskType.QianNengDian, "task_rw_qnd"},
			{ENoobTaskType.DuanWeiTiShen, "task_rw_sd"},
			{ENoobTaskType.ZhanLiTiShen, "task_rw_zlts"},
			{ENoobTaskType.RongYaoJingJi, "task_rw_ryjj"},
		};
	}
}
