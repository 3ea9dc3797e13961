namespace game.common
{
    public enum FriendApplyResponse {

		/// <summary>
		/// Refuse is 0, so an unset value reads as a refusal.
		/// </summary>
		Refuse = 0,//拒绝

		Agree = 1,  //同意
	}

}
