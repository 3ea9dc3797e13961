/*
 * Finds the hero's skill-tree buffs that the new star level has made available and shows them on
 * the star-up page. SetData filters the static buff table, checks each buff's hero-star unlock
 * entries through SkillDataManager and fills the BuffItemView slots. getBuffParent maps a buff to
 * its parent node in the hero's skill tree.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using game.modules.Skill;

namespace game.modules.hero.starlevel {
	public class SkillPanel : MonoBehaviour {
		public Button Control;
		[UIList("Panel_single_list_", 1, 3)]
		public List<BuffItemView> buffList;

		public UIHeroStarUpPrefab Parent {
			get;
			set;
		}

		private void Awake() {
			MonBehaviourExtension.InitAllChildren(this);
		}

		public bool SetData(LitreStarSucceedModel lqsModel) {
			List<BuffObj> l = StaticData.GetList<BuffObj>();
			l = l.FindAll(delegate(BuffObj obj) {
				// A buff belongs to this hero when its ID modulo 100 equals the hero's nameId, for
				// example ID 3012 with nameId 12, and buff_belong is 1.
				return (obj.ID % 100 == lqsModel.heroData.heroObj.nameId && obj.buff_belong == 1);
			});
			
			List<BuffObj> l2 = new List<BuffObj>();
			for(int i = 0; i < l.Count; i++) {
				List<UnLockData> ud = SkillTrainData.GetLvUnlockData(l[i].ID);
				for(int j = 0; j < ud.Count; j++) {
					if(ud[j].type == TreeBollUnLockType.HeroStar) {
						int parent = getBuffParent(l[i].ID, lqsModel.heroData.ID, (SkillTreeType)l[i].skill_tree_type);
						int buffID = SkillDataManager.Instance.GetBuffIdByBollId(parent, lqsModel.heroData.ID, (SkillTreeType)l[i].skill_tree_type);
					    bool conditionEnough = SkillDataManager.Instance.SkillBollConditionIsEnoughStarNow(l[i].ID, 0,lqsModel.heroData.ID,buffID, (SkillTreeType)l[i].skill_tree_type);
                        if(conditionEnough) {
							l2.Add(l[i]);
						}
						
					}
				}
			}
			// Slots beyond the found buffs are hidden. With no buffs found the slots are left
			// untouched, and false tells the caller to skip this page.
			if(l2.Count > 0) {
				for(int i = 0; i < buffList.Count; i++) {
					if(i < l2.Count) {
						buffList[i].gameObject.SetActive(true);
						buffList[i].SetData(l2[i]);
					}
					else {
						buffList[i].gameObject.SetActive(false);
					}
				}
				return true;
			}
            return false;
		}

		private int getBuffParent(int buffID, int heroID, SkillTreeType skillTreeType) {
			int skill_tree_id = SkillTrainData.GetTreeId(heroID, skillTreeType);
			SkillModelObj skillModelObj = StaticData.GetData<SkillModelObj>((int)skill_tree_id);
			// Each point_group entry splits on '%' with the buff id in its third field. The
			// matching index selects the father_point entry, and no match returns 0.
			for(int i= 0; i < skillModelObj.point_group.Length; i++) {
				string[] g = skillModelObj.point_group[i].Split('%');
				if(int.Parse(g[2]) == buffID) {
					return int.Parse(skillModelObj.father_point[i]);
				}
			}
			return 0;
		}


		public void EnableControl() {
			Control.interactable = true;
		}

		public void DisableControl() {
			Control.interactable = false;
		}
	}
}
