/*
 * Static helpers for game-wide checks: evaluating a '#'-separated list of condition ids against
 * two roles, mapping a world position to a local point on a canvas, and re-sorting the hero
 * manager's shared hero list in place. SortHeroDataList changes HeroDataManager's list directly,
 * so anything holding indexes into it must refresh after the call.
 */
using System;
using jalvonia.game.common.manager;
using game.data;
using UnityEngine;
using UnityEngine.UI;
using game.CsvObj;


namespace AssemblyCSharp
{
	public class CommonTool
	{
		public CommonTool ()
		{
		}

		//判断是否符合条件
		public static bool ConditionSuccess(string conditionStr, BaseRoleData sourceHeroData, BaseRoleData targetHeroData)
		{
			//条件为空，表示不填，直接通过
			if(conditionStr == string.Empty)
			{
				return true;	
			}

			string[] conditionStrsTemp = conditionStr.Split(new char[]{'#'});

			bool result = true;
			for (int i = 0, len=conditionStrsTemp.Length; i<len; i++)
			{
				ConditionObj conditionObj = StaticData.GetData<ConditionObj>(int.Parse(conditionStrsTemp [i]));
				// Each '#'-separated segment must parse as an int: "101#102" checks condition 101,
				// then 102, and an empty segment such as the one in "1##2" makes int.Parse throw.
				// Only the empty string takes the early return; null goes on to Split. The loop
				// stops at the first failing condition.
				if (!conditionObj.ConditionSuccess(sourceHeroData, targetHeroData))
				{
					result = false;
					break;
				}
			}

			if (result)
			{
				return true;	
			}

			return false;
		}

		public static Vector2 GetVector2ByOtherRect(Vector3 otherPos, Canvas rootCanvas)
		{
			Vector2 minPos = Vector2.zero;
			Canvas c = rootCanvas;
			// Needs a canvas with a worldCamera; both branches return minPos, so the success flag
			// doesn't change the result.
			Vector3 screenPos = c.worldCamera.WorldToScreenPoint(otherPos);
			if (RectTransformUtility.ScreenPointToLocalPointInRectangle (c.GetComponent<RectTransform> (), screenPos, c.worldCamera, out minPos)) 
			{
				return minPos;
			}
			return minPos;
		}

		public static void SortHeroDataList()
		{
			// Every hero's fight power is reset before sorting; the comparer only reads
			// SaveFightPower.
			for(int i=0; i<HeroDataManager.Instance.HeroDataList.Count; i++)
			{
				//计算战斗力
				HeroDataManager.Instance.HeroDataList[i].ResetFightPower();
			}

			// Heroes placed in the formation (position > 0) come first, ordered by SaveFightPower
			// descending. The rest are ordered by aptitude_color/10, then quality, star, level and
			// SaveFightPower, all descending. List.Sort is not stable, so heroes that compare as 0
			// may swap places.
			HeroDataManager.Instance.HeroDataList.Sort (delegate(HeroData a, HeroData b) {
				int aPos = EmbattleDataManager.Instance.GetPosByHeroID (a.heroObj.ID);
				int bPos = EmbattleDataManager.Instance.GetPosByHeroID (b.heroObj.ID);

				if (aPos > 0) {
					if (bPos > 0) {	
						if (a.SaveFightPower < b.SaveFightPower) {
							return 1;
						}
						if (a.SaveFightPower == b.SaveFightPower) {
							return 0;
						}
						return -1;
					}
					//出战id前显示出战人
					return -1;
				}
				// 未出战id后显示出战人
				if (bPos > 0) {
					//a不出战，b出战
					return 1;
				}
				// Integer division groups colours: 35 and 38 both give 3 and fall through to the
				// quality check, while 42 ranks above both.
				if (a.heroObj.aptitude_color / 10 < b.heroObj.aptitude_color / 10) {
					return 1;
				}

				if (a.heroObj.aptitude_color / 10 == b.heroObj.aptitude_color / 10) {

					if (a.GetQuality () < b.GetQuality ()) {
						return 1;
					}

					if (a.GetQuality () == b.GetQuality ()) {

						if (a.Star < b.Star) {
							return 1;
						}

						if (a.Star == b.Star) {

							if (a.Level < b.Level) {
								return 1;
							}

							if (a.Level == b.Level) {
								if (a.SaveFightPower < b.SaveFightPower) {
									return 1;
								}
								if (a.SaveFightPower == b.SaveFightPower) {
									return 0;
								}
								return -1;
							}


							return -1;
						}

						return -1;
					}

					return -1;
				}

				return -1;
			});
		}
	}
}
