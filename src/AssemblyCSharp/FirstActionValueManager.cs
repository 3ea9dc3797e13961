/*
 * Computes each hero's favor-based first-action score and attribute bonuses, and the player's
 * total first-action value. The manager is a lazily created singleton. Initialize reads the static
 * quality rows once, builds per-quality experience tables, and fills a per-hero cache through
 * UpdateHeroFavorInfo. UpdateHeroFavorInfo combines the calculation methods into one
 * HeroFavorInfoData per hero. The lookup and max-level methods index arrays that stay null until
 * Initialize runs, while the sum methods call Initialize themselves. ClearData resets the tables
 * and the cache so the next Initialize rebuilds them.
 */
using System.Collections.Generic;
using jalvonia.game.common.manager;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FirstActionValueManager
	{
		private static FirstActionValueManager m_Instance;

		public static FirstActionValueManager Instance
		{
			get { return m_Instance ?? (m_Instance = new FirstActionValueManager()); }
		}

		private const int c_FavorAttrMaxNum = 5;
		private bool m_IsInitialized = false;
		public int MaxQualityNum { get; set; }

		/// <summary>
		/// Only reset here in Initialize; it is set elsewhere.
		/// </summary>
		public bool IsFirstlyTeamClone { get; set; } //是否一键阵型可点击 无缓存已经克隆

		private HeroFirstlyQualityObj[] m_QualityObjArray; // 静态数据(好感度品质数据)

		/// <summary>
		/// Indexed by quality-1 throughout, so valid qualities run from 1 to MaxQualityNum.
		/// </summary>
		private int[] m_QualityMaxLvArray;
		/// <summary>
		/// Per quality, the experience needed for each level 0..max level; each list holds max
		/// level + 1 entries.
		/// </summary>
		private List<int>[] m_QualityLvExpArray;
		/// <summary>
		/// Running sums of m_QualityLvExpArray for the same quality and level indices.
		/// </summary>
		private List<int>[] m_QualityLvTotalExpArray;
		/// <summary>
		/// Cache keyed by hero id, filled by Initialize and lazily by the getters and sum methods.
		/// </summary>
		private Dictionary<int, HeroFavorInfoData> m_FavorFirstlyInfoDic = new Dictionary<int, HeroFavorInfoData>();

		public void Initialize()
		{
			if (m_IsInitialized)
			{
				return;
			}

			IsFirstlyTeamClone = false;
			m_QualityObjArray = StaticData.GetList<HeroFirstlyQualityObj>().ToArray();
			MaxQualityNum = m_QualityObjArray.Length;

			m_QualityMaxLvArray = new int[MaxQualityNum];
			m_QualityLvExpArray = new List<int>[MaxQualityNum];
			m_QualityLvTotalExpArray = new List<int>[MaxQualityNum];

			for (int i = 0; i < MaxQualityNum; i++)
			{
				m_QualityMaxLvArray[i] = m_QualityObjArray[i].firstly_lv_num;

				var expList = new List<int>();
				var totalExpList = new List<int>();
				for (int j = 0; j <= m_QualityMaxLvArray[i]; j++)
				{
					// Cost rises by 10 per quality step and by 10 for every five levels. For
					// quality index 1 at level 12: 20 + 10 + 20 = 50.
					int exp = 20 + (10 * i) + ((j / 5) * 10);
					expList.Add(exp);

					int totalExp;
					// The total includes level j's own cost. With quality index 0, levels 0 and 1
					// each cost 20, giving totals of 20 and 40.
					if (j == 0)
					{
						totalExp = 0;
					}
					else
					{
						totalExp = totalExpList[j - 1];
					}

					totalExp += exp;

					totalExpList.Add(totalExp);
				}

				m_QualityLvExpArray[i] = expList;
				m_QualityLvTotalExpArray[i] = totalExpList;
			}

			// Passing only the id makes param.Length 1, so stored quality and level are used for
			// each owned hero.
			foreach (var heroData in jalvonia.game.common.manager.HeroDataManager.Instance.HeroDataDic)
			{
				UpdateHeroFavorInfo(heroData.Value.ID);
			}

			m_IsInitialized = true;
		}

		/// <summary>
		/// m_QualityObjArray and MaxQualityNum survive the reset; clearing the flag lets Initialize
		/// rebuild the rest.
		/// </summary>
		public void ClearData()
		{
			m_QualityMaxLvArray = null;

			if (m_QualityLvExpArray != null)
			{
				for (int i = 0; i < m_QualityLvExpArray.Length; i++)
				{
					m_QualityLvExpArray[i].Clear();
				}

				m_QualityLvExpArray = null;
			}


			if (m_QualityLvTotalExpArray != null)
			{
				for (int i = 0; i < m_QualityLvTotalExpArray.Length; i++)
				{
					m_QualityLvTotalExpArray[i].Clear();
				}

				m_QualityLvTotalExpArray = null;
			}

			m_FavorFirstlyInfoDic.Clear();
			m_IsInitialized = false;
		}

		/// <summary>
		/// 更新英雄好感度信息+0可获得先手分+0先手额外加成+好感度属性表
		/// </summary>
		/// <param name="param">英雄编号id</param>
		public void UpdateHeroFavorInfo(params object[] param)
		{
			// param[0] must be a boxed int, or the unboxing throws. The optional param[1] and
			// param[2] preview a different quality and level for an owned hero.
			int heroId = (int)param[0];
			HeroFavorInfoData heroInfoData;
			if (m_FavorFirstlyInfoDic.ContainsKey(heroId))
			{
				heroInfoData = m_FavorFirstlyInfoDic[heroId];
			}
			else
			{
				heroInfoData = new HeroFavorInfoData();
			}

			int quality;
			int lv;
			int careerNumerical;

			// A hero that is not owned is computed at quality 1, level 0, using its static career
			// value.
			if (!HeroDataManager.Instance.HeroDataDic.ContainsKey(heroId))
			{
				quality = 1;
				lv = 0;

				HeroObj heroObj = StaticData.GetData<HeroObj>(heroId);
				careerNumerical = heroObj.career_numerical;
			}
			else
			{
				game.data.HeroData heroData = HeroDataManager.Instance.HeroDataDic[heroId];
				if (param.Length > 1)
				{
					quality = (int)param[1];
					lv = (int)param[2];
				}
				else
				{
					quality = heroData.heroInfoAll.hero.fquality;
					lv = heroData.heroInfoAll.hero.flevel;
				}

				careerNumerical = heroData.heroObj.career_numerical;
			}

			heroInfoData.Quality = quality;
			heroInfoData.Lv = lv;

			heroInfoData.FirstlyValue = this.CalculateHeroFavorFirstlyValue(quality, lv);

			heroInfoData.FirstlyExtraValue = this.CalculateHeroFavorFirstlyExtraValue(quality);

			heroInfoData.AttrDic = this.CalculateHeroFavorAttributes(quality, lv, careerNumerical, out heroInfoData.AttrList);
			// Passes lv + 1; the callee rolls over to the next quality when that level exceeds the
			// current quality's maximum.
			heroInfoData.NextLvAttrInfo = this.CalculateNextLvHeroFavorAttributes(quality, lv + 1, careerNumerical);

			m_FavorFirstlyInfoDic[heroId] = heroInfoData;
		}

		/// <summary>
		///  计算英雄好感度先手分
		/// </summary>
		/// <param name="quality">英雄好感度品质</param>
		/// <param name="favorLv">英雄好感度品质对应等级</param>
		/// <returns>计算结果</returns>
		public int CalculateHeroFavorFirstlyValue(int quality, int favorLv)
		{
			// 临时(品质不可大于最高品质)
			if (quality > MaxQualityNum)
			{
				// Only the upper bound is clamped. A quality below 1 makes the loop add nothing.
				quality = MaxQualityNum;
			}

			// The score is the current level plus the full level counts of all lower qualities. If
			// the rows hold 10 and 15, quality 3 at level 4 gives 4 + 10 + 15 = 29.
			int firstlyValue = favorLv;
			for (int i = 0; i < quality - 1; i++)
			{
				// 前(品质-1)个品质的等级之和
				firstlyValue += m_QualityObjArray[i].firstly_lv_num;
			}

			return firstlyValue;
		}

		/// <summary>
		/// 英雄好感度先手分额外加成
		/// </summary>
		/// <param name="quality">英雄好感度品质</param>
		/// <returns>计算结果</returns>
		public int CalculateHeroFavorFirstlyExtraValue(int quality)
		{
			// 除以5对应该品质的羁绊等级 db好感度静态数据查询即可
			return m_QualityObjArray[quality - 1].firstly_quality_reward;
		}

		/// <summary>
		///  计算英雄好感度属性
		/// </summary>
		/// <param name="quality">英雄好感度品质</param>
		/// <param name="favorLv">英雄好感度品质对应等级</param>
		/// <param name="heroType">英雄类型 1 近战 2 远程 3 辅助 4 治疗</param>
		/// <returns> 计算结果 </returns>
		public Dictionary<int, double[]> CalculateHeroFavorAttributes(int quality, int favorLv, int heroType, out List<HeroFavorAttrInfoData> attrList)
		{
			// Up to five slots per quality. If two slots share an attribute id, the dictionary
			// keeps the later slot, while attrList keeps both entries.
			Dictionary<int, double[]> result = new Dictionary<int, double[]>();
			attrList = new List<HeroFavorAttrInfoData>(5);

			// 品质对应了不同的属性 查静态数据
			for (int i = 1; i <= 5; i++)
			{
				// At quality 1 below level 5, only the first favorLv slots are included. Level 3
				// fills slots 1 to 3, and level 0 fills none.
				if (quality == 1 && favorLv < 5 && favorLv < i)
				{
					break;
				}

				// Each row string is '$'-separated: attribute id, percent value, flat value and
				// per-step increment. heroType must be 1 to 4, because any other value gives an
				// empty string that int.Parse rejects.
				string[] dataArr = this.GetFavorAttributeString(quality - 1, i, heroType).Split('$');
				int attrIdx = int.Parse(dataArr[0]);
				result[attrIdx] = this.CalculateAttribute(i, dataArr, favorLv);

				HeroFavorAttrInfoData info = new HeroFavorAttrInfoData();
				info.AttrId = attrIdx;
				info.PercentValue = result[attrIdx][0];
				info.Value = result[attrIdx][1];
				attrList.Add(info);
			}

			return result;
		}

		private HeroFavorAttrInfoData CalculateNextLvHeroFavorAttributes(int quality, int favorLv, int heroType)
		{
			int newQuality = quality;
			int newFavorLv = favorLv;
			// Levels past the current quality's maximum move to level 1 of the next quality. Past
			// the top quality, an empty info is returned.
			if (favorLv > m_QualityMaxLvArray[quality - 1])
			{
				newQuality += 1;
				newFavorLv = 1;
				if (newQuality > this.MaxQualityNum)
				{
					return new HeroFavorAttrInfoData();
				}
			}
			
			// 品质对应了不同的属性 查静态数据
			HeroFavorAttrInfoData info = new HeroFavorAttrInfoData();
			// Levels cycle through slots 1 to 5, so level 7 maps to slot 2.
			int attrIdx = (((newFavorLv - 1) % 5)) + 1;
			string[] dataArr = this.GetFavorAttributeString(newQuality - 1, attrIdx, heroType).Split('$');
			info.AttrId = int.Parse(dataArr[0]);
			info.PercentValue = double.Parse(dataArr[1]);
			info.Value = double.Parse(dataArr[2]);
			double addValue = double.Parse(dataArr[3]);
			// Only the exact text "0" in the percent field selects the flat value. At quality 1,
			// levels 1 to 5 add the increment to the base value; every other case shows the
			// increment alone.
			if (dataArr[1] == "0")
			{
				if (newQuality == 1 && newFavorLv < 6)
				{
					info.Value += addValue;
				}
				else
				{
					info.Value = addValue;
				}
			}
			else
			{
				if (newQuality == 1 && newFavorLv < 6)
				{
					info.PercentValue += addValue;
				}
				else
				{
					info.PercentValue = addValue;
				}
			}

			return info;
		}

		private double[] CalculateAttribute(int attrIdx, string[] strArr, int favorLv)
		{
			// 百分比属性值、单一属性值、递增属性值
			double[] result = new double[2]
			{
				double.Parse(strArr[1]),
				double.Parse(strArr[2])
			};

			double addValue = double.Parse(strArr[3]);
			if (favorLv > 0)
			{
				// Counts the increments unlocked for this slot: one per full cycle of five levels,
				// plus one if the slot has been reached in the current cycle. At level 7, slot 2
				// gives 1 + 1 = 2 and slot 3 gives 1 + 0 = 1.
				int idx = (favorLv / 5) + ((favorLv % 5 < attrIdx) ? 0 : 1);
				// The same text test as the next-level preview decides whether the increments go
				// to the flat value or the percent value.
				if (strArr[1] == "0")
				{
					result[1] += idx * addValue;
				}
				else
				{
					result[0] += idx * addValue;
				}
			}

			return result;
		}

		/// <summary>
		///  从某品质提升到某品质总的获得奖励
		/// </summary>
		/// <param name="lastQuality">提升前的好感度品质</param>
		/// <param name="currentQuality">提升后的好感度品质</param>
		/// <returns>奖励数组 索引为0表示金币 索引为1表示钻石</returns>
		public game.common.info.data.ItemData[] GetQualityLvUpAward(int lastQuality, int currentQuality)
		{
			game.common.info.data.ItemData[] result = new game.common.info.data.ItemData[2];
			result[0] = new game.common.info.data.ItemData(4040001, 0);
			result[1] = new game.common.info.data.ItemData(4050001, 0);

			// Quality q lives at index q-1, so this sums the rows for qualities lastQuality+1
			// through currentQuality. From 1 to 3 it adds the rows for qualities 2 and 3, and
			// equal arguments give zeros.
			for (int i = lastQuality; i < currentQuality; i++)
			{
				result[0].num += m_QualityObjArray[i].gold_quality_reward;
				result[1].num += m_QualityObjArray[i].diamonds_quality_reward;
			}

			return result;
		}

		// firstly_quality_attribute
		/// <summary>
		/// 根据英雄类型、英雄好感度品质属性idx获得英雄好感度品质的属性字符串
		/// </summary>
		/// <param name="favorQuality">英雄好感度品质</param>
		/// <param name="attrIdx">英雄好感度品质属性idx</param>
		/// <param name="heroType">英雄类型</param>
		/// <returns>属性字符串</returns>
		private string GetFavorAttributeString(int favorQuality, int attrIdx, int heroType)
		{
			// favorQuality here is already zero-based. Each hero type owns a block of five
			// columns: column = (heroType-1)*5 + attrIdx.
			switch (heroType)
			{
				case 1:
					switch (attrIdx)
					{
						case 1:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute1;
						case 2:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute2;
						case 3:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute3;
						case 4:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute4;
						case 5:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute5;
					}
					break;

				case 2:
					switch (attrIdx)
					{
						case 1:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute6;
						case 2:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute7;
						case 3:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute8;
						case 4:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute9;
						case 5:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute10;
					}
					break;

				case 3:
					switch (attrIdx)
					{
						case 1:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute11;
						case 2:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute12;
						case 3:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute13;
						case 4:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute14;
						case 5:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute15;
					}
					break;

				case 4:
					switch (attrIdx)
					{
						case 1:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute16;
						case 2:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute17;
						case 3:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute18;
						case 4:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute19;
						case 5:
							return m_QualityObjArray[favorQuality].firstly_quality_attribute20;
					}
					break;
			}

			return string.Empty;
		}

		/// <summary>
		/// 品质、对应等级所需要经验查表
		/// </summary>
		/// <param name="quality">好感度品质</param>
		/// <param name="lv">好感度等级</param>
		/// <returns>经验值</returns>
		public int GetExpByQualityAndLevel(int quality, int lv)
		{
			// lv runs from 0 to the quality's maximum level inclusive.
			return m_QualityLvExpArray[quality - 1][lv];
		}

		/// <summary>
		/// 品质、对应等级所需要全部经验查表
		/// </summary>
		/// <param name="quality">好感度品质</param>
		/// <param name="lv">好感度等级</param>
		/// <returns>经验值</returns>
		public int GetTotalExpByQualityAndLevel(int quality, int lv)
		{
			return m_QualityLvTotalExpArray[quality - 1][lv];
		}

		/// <summary>
		/// Fills the cache on a miss, but does not call Initialize, so the quality tables must
		/// already exist.
		/// </summary>
		public HeroFavorInfoData GetHeroFavorInfoData(int heroId)
		{
			if (!m_FavorFirstlyInfoDic.ContainsKey(heroId))
			{
				UpdateHeroFavorInfo(heroId);
			}

			return m_FavorFirstlyInfoDic[heroId];
		}

		public string GetQualityTitleImageName(int quality)
		{
			return m_QualityObjArray[quality - 1].firstly_quality_name;
		}

		/// <summary>
		/// 该品质对应等级所需要的全部经验
		/// </summary>
		/// <param name="quality">品质idx</param>
		/// <param name="lv">等级idx</param>
		/// <returns>需要的经验</returns>
		public int GetQualityLvTotalExp(int quality, int lv)
		{
			return m_QualityLvTotalExpArray[quality - 1][lv];
		}

		/// <summary>
		/// 该品质对应等级所需要的经验
		/// </summary>
		/// <param name="quality">品质idx</param>
		/// <param name="lv">等级idx</param>
		public int GetQualityLvExp(int quality, int lv)
		{
			return m_QualityLvExpArray[quality - 1][lv];
		}

		/// <summary>
		/// 该品质对应等级是否为最高等级
		/// </summary>
		/// <param name="quality">品质idx</param>
		/// <param name="lv">等级idx</param>
		/// <param name="totalExp">全部经验</param>
		/// <returns>true 表示最高等级</returns>
		public bool IsQualityLvMax(int quality, int lv, int totalExp)
		{
			// True only when lv is the quality's top level and totalExp reaches that level's
			// single-step cost, not the cumulative total.
			return (totalExp >= m_QualityLvExpArray[quality - 1][lv]) && (lv == m_QualityMaxLvArray[quality - 1]);
		}
		
		/// <summary>
		/// 该品质对应等级是否为最高等级
		/// </summary>
		/// <param name="quality">品质idx</param>
		/// <param name="lv">等级idx</param>
		/// <returns>true 表示最高等级</returns>
		public bool IsQualityLvMax(int quality, int lv)
		{
			// The first test is implied by the second, so this is true exactly when lv equals the
			// top level.
			return (lv >= m_QualityMaxLvArray[quality - 1]) && (lv == m_QualityMaxLvArray[quality - 1]);
		}

		/// <summary>
		/// 该品质对应最高等级
		/// </summary>
		/// <param name="quality">品质idx</param>
		public int GetQualityMaxLv(int quality)
		{
			return m_QualityMaxLvArray[quality - 1];
		}

		/// <summary>
		/// 品质、等级对应最高 表示整个品质对应等级最高
		/// </summary>
		/// <param name="quality">当前品质</param>
		/// <param name="lv">当前等级</param>
		/// <returns>true表示最高</returns>
		public bool IsQualityAndQualityLvMax(int quality, int lv)
		{
			// True at or beyond the top quality once the level reaches that quality's maximum.
			return (lv >= m_QualityMaxLvArray[quality - 1]) && (quality >= MaxQualityNum);
		}

		/// <summary>
		/// 好感度品质为最高表示  品质对应等级无意义
		/// </summary>
		/// <param name="quality">当前品质</param>
		public bool IsQualityMax(int quality)
		{
			return quality >= MaxQualityNum;
		}

		/// <summary>
		/// A shared buffer reused by every call to GetFirstActionAddAttribute, so a returned array
		/// is overwritten by the next call.
		/// </summary>
		private double[] values = new double[2];

		public double[] GetFirstActionAddAttribute(int heroId, game.common.AttributeType attributeType)
		{
			if (!m_IsInitialized)
			{
				Initialize();
			}

			values[0] = 0;
			values[1] = 0;

			if (!m_FavorFirstlyInfoDic.ContainsKey(heroId))
			{
				UpdateHeroFavorInfo(heroId);
			}

			if (attributeType == game.common.AttributeType.action_first)
			{
				// For action_first the result is [0, score + extra].
				values[1] = m_FavorFirstlyInfoDic[heroId].FirstlyValue + m_FavorFirstlyInfoDic[heroId].FirstlyExtraValue;
				return values;
			}
			else
			{
				var dics = m_FavorFirstlyInfoDic[heroId];
				if (dics.AttrDic.ContainsKey((int)attributeType))
				{
					// Returns the [percent, flat] array held in the cache itself, not a copy.
					// Unknown attribute types fall through to zeros.
					return m_FavorFirstlyInfoDic[heroId].AttrDic[(int)attributeType];
				}
			}

			return values;
		}

		// find出所有羁绊收集完的英雄阵型组合
		public List<int> GetTeamCollectFinish()
		{
			if (!m_IsInitialized)
			{
				Initialize();
			}

			List<int> list = new List<int>();
			Dictionary<int, HeroFirstlyTeamObj> dics = StaticData.GetDic<HeroFirstlyTeamObj>();
			foreach (HeroFirstlyTeamObj obj in dics.Values)
			{
				bool finished = true;
				// A team counts only if every slot holds a nonzero hero id that the player owns. A
				// team with no ids counts as finished.
				foreach (int item in obj.hero_id)
				{
					if (item == 0)
					{
						finished = false;
						break;
					}

					if (HeroDataManager.Instance.getHeroDataByConfigId(item) == null)
					{
						finished = false;
						break;
					}
				}

				if (finished)
				{
					list.Add(obj.ID);
				}
			}

			return list;
		}

		/// <summary>
		/// 收集的英雄阵型处理
		/// </summary>
		public double GetCollectTeamFirstValue()
		{
			if (!m_IsInitialized)
			{
				Initialize();
			}

			List<int> list = GetTeamCollectFinish();
			double value = 0;
			for (int i = 0; i < list.Count; i++)
			{
				// Re-reads each finished team's row by ID to add its first-action value.
				HeroFirstlyTeamObj progress = StaticData.GetData<HeroFirstlyTeamObj>(list[i]);
				value += progress.firstly;
			}

			return value;
		}

		/// <summary>
		/// 英雄颜色处理
		/// </summary>
		public double GetHeroQualityFirstValue()
		{
			if (!m_IsInitialized)
			{
				Initialize();
			}

			double value = 0;
			foreach (var heroData in HeroDataManager.Instance.HeroDataDic.Values)
			{
				value += heroData.QualityActionFirstValue;
			}

			return value;
		}

		/// <summary>
		/// 英雄阶级处理
		/// </summary>
		public double GetHeroStarFirstValue()
		{
			if (!m_IsInitialized)
			{
				Initialize();
			}

			double value = 0;
			foreach (var heroData in HeroDataManager.Instance.HeroDataDic.Values)
			{
				value += heroData.StarActionFirst;
			}

			return value;
		}

		/// <summary>
		/// 英雄忠诚度处理
		/// </summary>
		public double GetHeroDataFirstValue()
		{
			if (!m_IsInitialized)
			{
				Initialize();
			}

			double value = 0;
			foreach (var heroData in HeroDataManager.Instance.HeroDataDic.Values)
			{
				// Keyed by heroObj.ID, whereas Initialize fills the cache using the hero data's
				// own ID.
				if (!m_FavorFirstlyInfoDic.ContainsKey(heroData.heroObj.ID))
				{
					UpdateHeroFavorInfo(heroData.heroObj.ID);
				}

				value += m_FavorFirstlyInfoDic[heroData.heroObj.ID].FirstlyValue + m_FavorFirstlyInfoDic[heroData.heroObj.ID].FirstlyExtraValue;
			}

			return value;
		}

		public double GetEquipmentTotalFirstValues()
		{
			if (!m_IsInitialized)
			{
				Initialize();
			}

			double value = 0;
			foreach (var heroData in HeroDataManager.Instance.HeroDataDic.Values)
			{
				value += game.modules.equip.EquipManager.Instance.GetEquipPropertyWithType(heroData.heroObj.ID, game.common.AttributeType.action_first);
			}

			return value;
		}

		public double GetTotalFirstValue()
		{
			if (!m_IsInitialized)
			{
				Initialize();
			}

			// Adds five sources: favor score, hero quality, completed teams, stars and equipment.
			double value = GetHeroDataFirstValue()
			               + GetHeroQualityFirstValue()
			               + GetCollectTeamFirstValue()
			               + GetHeroStarFirstValue()
			               + GetEquipmentTotalFirstValues();
			return value;
		}
	}
}
