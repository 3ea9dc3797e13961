/*
 * Strengthening window: shows the player's fight power next to a recommended power from the level
 * table, and restores the selected tab. The tab comes from the open model only on the first Open
 * after Back; later Opens reuse the last tab clicked. Back resets the tab and the strengthening
 * page and refreshes the entry tip.
 */
using game.modules;
using game.common;
using jalvonia.game.common.ui.tabButton;
using game.common.ui.events;
using DG.Tweening;
using UnityEngine;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using utils;
using jalvonia.game.common.manager;
using UnityEngine.UI;
using game.common.manager;
using Assets.Scripts.lib.gameObjectFactory;

namespace game.modules.bianqiang
{
	public class wybq : ViewBase
	{
		[UIChild("btn_close")]
		GameObject btnClose;


		[UIChild("Text_dqzdl_num")]
		public Text txtCurrentPower;
		[UIChild("Text_tjzdl_num")]
		public Text txtRecommendedPower;

		private int DefaultIndex = 0;
		private TabController mController;

		[UIChild("Panel_wybq")]
		public bianqiangPage mBianQiangPage;

		private bool InWindow = false;

		public wybq()
		{

		}

		void Awake()
		{
			this.InitAllChildren();

            UIEventListener.Get(btnClose).onClick = delegate(GameObject go)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                this.Back();
            };

			mController = this.GetComponent<TabController>();
			mController.OnButtonClicked += MController_OnButtonClicked;

		}

		void MController_OnButtonClicked(int index)
		{
			DefaultIndex = index;
		}

		public override void Open (PanelModelBase model)
		{
			base.Open (model);

			if (!InWindow)
			{
				if (model != null && model.Obj != null)
				{
					// model.Obj must hold a boxed int here, or the cast throws.
					DefaultIndex =(int)model.Obj;
				}
				InWindow = true;
			}



			var power = UserManager.Instance.GetPlayerFightPower();
			txtCurrentPower.text = power.ToString();

			var lv = UserManager.Instance.UserInfo.level;
			var lvData = StaticData.GetData<PlayerLevelExpObj>(lv);
			var ceilPower = FindNearestCeilPower(power, lvData.combat);
			txtRecommendedPower.text = ceilPower.ToString();

			mController.SetToButton(DefaultIndex);

		}
		
		/// <summary>
		/// Returns the smallest value above myPower, capped at the largest value. Example: with
		/// powers 1000, 2000 and 3000, power 1500 gives 2000, power 5000 gives 3000, and an empty
		/// array gives 0.
		/// </summary>
		private int FindNearestCeilPower(int myPower, int[] powers)
		{
			int max = 0;
			int ceil = int.MaxValue;
			for (int i = 0; i < powers.Length; i++)
			{
				var curr = powers[i];
				if (max < curr)
				{
					max = curr;
				}
				if (myPower < curr && ceil > curr)
				{
					ceil = curr;
				}
			}
            ceil = Mathf.Min(max, ceil);
			return ceil;
		}

		public override void Back()
		{
			// Empties the cached hero list so the next open reloads the lineup.
			mBianQiangPage.Clear();
			DefaultIndex = 0;
			InWindow = false;

			wybqEntry.RefreshTip();
			
			base.Back();
		}
	}
}
