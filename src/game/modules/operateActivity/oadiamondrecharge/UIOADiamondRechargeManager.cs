/*
 * Holds the single-recharge activity's id and its latest info reply, and derives the activity
 * tab's red dot from that reply. Instance creates the object on first access, since the
 * constructor stores itself in m_Instance. The view stores each reply here, and cells report
 * successful claims through GetAwardSuccess.
 */
using game.common;
using game.common.manager;
using MsgPb;

namespace game.modules.operateactivity.oadiamondrecharge
{
	public class UIOADiamondRechargeManager
	{
		private static UIOADiamondRechargeManager m_Instance;

		public UIOADiamondRechargeManager()
		{
			m_Instance = this;
			OAId = DynamicActivityId.DynamicActivity_SingleRecharge;
			OADiamondRechargeInfoData = null;
		}

		public static UIOADiamondRechargeManager Instance
		{
			get
			{
				return m_Instance ?? new UIOADiamondRechargeManager();
			}
		}

		public DynamicActivityId OAId { get; private set; }

		public RetDynamicActivity OADiamondRechargeInfoData { get; set; }

		public void UpdateTabRedDotState()
		{
			for (int i = 0; i < OADiamondRechargeInfoData.units.Count; i++)
			{
				// A unit with fewer claims than earned (award_state below left) can still be
				// claimed, so a single such unit is enough to light the tab.
				if (OADiamondRechargeInfoData.units[i].award_state < OADiamondRechargeInfoData.units[i].left)
				{
					OAViewManager.Instance.SetTabBtnRedDotData(OAId, true); return;
				}
			}
			OAViewManager.Instance.SetTabBtnRedDotData(OAId, false);
		}

		public void GetAwardSuccess(int awardIndex)
		{
			for (int i = 0; i < OADiamondRechargeInfoData.units.Count; i++)
			{
				// Only the first unit with this index is counted. An unknown index changes nothing
				// but still recomputes the red dot.
				if (OADiamondRechargeInfoData.units[i].index == awardIndex)
				{
					OADiamondRechargeInfoData.units[i].award_state += 1; break;
				}
			}
			UpdateTabRedDotState();
		}
	}
}
