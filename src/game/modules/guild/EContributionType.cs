namespace game.modules.guild
{
	//初级 中级 高级
	public enum EContributionType
	{

		/// <summary>
		/// Values start at 1, so 0 names no contribution level.
		/// </summary>
		Primary = 1,//初级

		Intermediate = 2,//中级

		Advanced = 3//高级
	}

}
