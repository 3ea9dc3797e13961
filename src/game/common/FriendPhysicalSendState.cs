namespace game.common {
    //赠送体力显示状态

    public enum FriendPhysicalSendState {
        //已经赠送
        AlreadySend = 0,
        //可以赠送
        CanSend = 1
	}

}
