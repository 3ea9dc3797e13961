/*
 * A page of the star-up sequence for gene effects, with a button that can be enabled or disabled.
 * SetData returns false, which the star-up view reads as nothing to show, so the sequence moves
 * past this page.
 */
using System.Collections.Generic;
using jalvonia.game.common.manager;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero.starlevel {
	
	public class GenePanel : MonoBehaviour {
		public Button Control;

		[UIList("Panel_single_list_", 1, 3)]
		public List<GeneItemView> buffList;

		public UIHeroStarUpPrefab Parent {
			get;
			set;
		}

		private void Awake() {
			MonBehaviourExtension.InitAllChildren(this);
		}

		public bool SetData(LitreStarSucceedModel lqsModel) {
		   
			return false;

		}

		/// <summary>
		/// Each condition is a '%'-separated pair: code 1 must equal the hero's quality and code 2
		/// the player's level, so "2%30" needs level 30. The first mismatch returns false, while
		/// other codes or an empty list leave the result true.
		/// </summary>
		private bool unlocked(GeneEffectObj g,LitreStarSucceedModel lqsModel) {
			bool res = true;
			for(int i = 0; i < g.gene_condition.Length;i++) {
				string[] d = g.gene_condition[i].Split('%');
				if(d[0] == "1") {
					if(int.Parse(d[1]) != lqsModel.heroData.GetQuality()) {
						res = false;
						break;
					}

				}
				else if(d[0] == "2") {
					if(int.Parse(d[1]) != UserManager.Instance.UserInfo.level) {
						res = false;
						
						break;
					}
				}
			}
			return res;
		}


		public void EnableControl() {
			Control.interactable = true;
		}

		public void DisableControl() {
			Control.interactable = false;
		}

	}
}
