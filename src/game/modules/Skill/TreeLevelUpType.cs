namespace game.modules.Skill
{
    //技能树升级类型
    public enum TreeLevelUpType
    {

		/// <summary>
		/// Zero is success; values 1 to 10 are the reasons an upgrade is refused.
		/// </summary>
		success = 0,//成功

		locked = 1,//未解锁

		playerLevel = 2,//玩家等级不够

		heroLevel = 3,//英雄等级不够

		quailty = 4,//品阶不够

		star = 5,//星级不够

		father = 6,//父亲节点等级不够

		noItem = 7,//满足条件节点数不够

		noGold = 8,//金币不足


		levelFull = 9,//满级
		other = 10,
	}
}
