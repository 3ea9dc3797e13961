/*
 * Keeps three refresh flags for the top 3, review and top 8 data; they start set, the ladder
 * manager's state changes raise them again, and nothing here sets them back to false.
 */
using UnityEngine;
using MsgPb;

namespace game.modules.ladder{
	public class LadderFlagControl:LadderStateListener {
		private LadderManager owner;
		public bool NeedUpdateTop3 = true,NeedUpdateReview = true,NeedUpdateTop8 = true;//排行榜等数据
		public LadderFlagControl(LadderManager mgr){
			owner = mgr;
			owner.AddStateListener (this);
		}
		public void OnMainStateChanged(LadderState old){
			var state = owner.MainState;
			// The end state raises all three flags; the champion state raises only the top 8 flag,
			// on a main-state or sub-state change.
			if (state == LadderState.LadderState_End) {
				NeedUpdateTop3 = true;
				NeedUpdateReview = true;
				NeedUpdateTop8 = true;
			}
			if (state == LadderState.LadderState_Champion) {
				NeedUpdateTop8 = true;
			}
		}
		public void OnSubStateChanged(LadderSubState old){
			var state = owner.MainState;
			if (state == LadderState.LadderState_Champion) {
				NeedUpdateTop8 = true;
			}
		}
	}
}
