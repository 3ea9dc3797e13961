namespace game.common
{
	//状态类型
    public enum StatusType {

		/// <summary>
		/// Values start at 1, so 0 names no status.
		/// </summary>
		dizzy = 1,	//眩晕

		silent = 2,	//沉默

		seal = 3,	//封印
		soulFire = 4, //灵火
		ghost = 5, //鬼魂
		paralysed= 6 //麻痹		
	}

}
