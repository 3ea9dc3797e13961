namespace game.common
{
    //领取体力显示状态
    public enum FriendPhysicalGetState {
        //根据当前时间，现阶段不显示
		NotShow = 0,
        //现阶段可领取
        CanGet = 1,
        //现阶段已领取
        AlreadyGet = 2
	}

}
