/*
 * Rolls the block, hold and crit checks between two battle roles looked up by id. Each check
 * builds a percentage for one side from its static rate plus a buff that fills part of the
 * remaining gap to 100. It subtracts the other side's counter rate, built the same way, and passes
 * the difference to MathTool.canTrigger, so a negative difference never triggers.
 */
using AssemblyCSharp;
using game.data;


namespace game.common.tools
{
	public class SkillTool
	{
		public SkillTool ()
		{
		}

		public static bool isBlock(int source, int targetSource)
		{
			BaseRoleData sourceHeroData = BattleRoleDataManager.Instance.getRoleData(source);
			BaseRoleData targerHeroData = BattleRoleDataManager.Instance.getRoleData(targetSource);

			double blockRatePoint = targerHeroData.GetStaticAttribute(AttributeType.block_rate);
			double blockRateTowerAdd = targerHeroData.GetTowerAttributeAdd (AttributeType.block_rate);
			double offsetBlockRatePoint = sourceHeroData.GetStaticAttribute(AttributeType.offset_block_rate);

			double[] targetHeroDataBlockRateBuffArr = targerHeroData.GetBattleBuffRateAndValue (AttributeType.block_rate);
			double[] attackHeroDataOffsetBlockRateBuffArr = sourceHeroData.GetBattleBuffRateAndValue (AttributeType.offset_block_rate);

			// Only the second buff entry is used, and the tower bonus isn't part of the gap term.
			// For example, block 20, tower bonus 5 and buff 50 give 20 + 5 + 80×0.5 = 65. Against
			// an offset of 10 with no buff, the roll is canTrigger(55).
			double poin = blockRatePoint + blockRateTowerAdd + (100 - blockRatePoint) * targetHeroDataBlockRateBuffArr[1] / 100;
			poin = (poin > 0) ? poin : 0;
			double offsetPoin = offsetBlockRatePoint + (100 - offsetBlockRatePoint) * attackHeroDataOffsetBlockRateBuffArr[1] / 100;
			offsetPoin = (offsetPoin > 0) ? offsetPoin : 0;
			if(MathTool.canTrigger(poin - offsetPoin))
			{
				return true;
			}
			return false;
		}
		public static bool isHold(int source, int targetSource)
		{
			BaseRoleData sourceHeroData = BattleRoleDataManager.Instance.getRoleData(source);
			
			// The checks run in order: the attacker must be holdable, and the target must not be
			// limited and must have a hold skill. Any failure returns false without rolling.
			if (!sourceHeroData.CanBeHold)
			{
				return false;
			}
			
			BaseRoleData targerHeroData = BattleRoleDataManager.Instance.getRoleData(targetSource);
			
			if(targerHeroData.isLimited())
			{
				return false;
			}
			
			if(!targerHeroData.HasHoldSkill)
			{
				return false;
			}

			double holdPoint = targerHeroData.GetStaticAttribute(AttributeType.hold_rate);
			double antiHoldPoint = sourceHeroData.GetStaticAttribute(AttributeType.anti_hold_rate);
			double[] targetHeroDataHoldBuffArr = targerHeroData.GetBattleBuffRateAndValue (AttributeType.hold_rate);
			double[] attackHeroDataAntiHoldBuffArr = sourceHeroData.GetBattleBuffRateAndValue (AttributeType.anti_hold_rate);

			double poin = holdPoint + (100 - holdPoint) * targetHeroDataHoldBuffArr[1] / 100;
			poin = (poin > 0) ? poin : 0;
			double offsetPoin = antiHoldPoint + (100 - antiHoldPoint) * attackHeroDataAntiHoldBuffArr[1] / 100;
			offsetPoin = (offsetPoin > 0) ? offsetPoin : 0;
			if(MathTool.canTrigger(poin - offsetPoin))
			{
				return true;
			}
			return false;
		}
		
		public static bool isCrit(int source, int targetSource)
		{
			BaseRoleData sourceHeroData = BattleRoleDataManager.Instance.getRoleData(source);
			BaseRoleData targerHeroData = BattleRoleDataManager.Instance.getRoleData(targetSource);
			
			double critRatePoint = sourceHeroData.GetStaticAttribute(AttributeType.crit_rate);
			double critRateTowerAdd = sourceHeroData.GetTowerAttributeAdd (AttributeType.crit_rate);
			double offsetCritRatePoint = targerHeroData.GetStaticAttribute(AttributeType.offset_crit_rate);

			double[] attackHeroDataCritRateBuffArr = sourceHeroData.GetBattleBuffRateAndValue (AttributeType.crit_rate);
			double[] targetHeroDataOffsetCritRateBuffArr = targerHeroData.GetBattleBuffRateAndValue (AttributeType.offset_crit_rate);
			
			// Here the attacker supplies the rate and tower bonus and the target supplies the
			// offset, the reverse of isBlock.
			double poin = critRatePoint+critRateTowerAdd + (100 - critRatePoint) * attackHeroDataCritRateBuffArr[1] / 100;
			poin = (poin > 0) ? poin : 0;
			double offsetPoin = offsetCritRatePoint + (100 - offsetCritRatePoint) * targetHeroDataOffsetCritRateBuffArr[1] / 100;
			offsetPoin = (offsetPoin > 0) ? offsetPoin : 0;

			if(MathTool.canTrigger(poin - offsetPoin))
			{
				return true;
			}
			return false;
		}
	}
}
