namespace game.modules.hero{
	/// <summary>
	/// Hero attribute kinds numbered from 1; 0 is not a valid kind.
	/// </summary>
	public enum QualityEnum{
        Strength = 1, //力破苍穹
        Wisdom = 2,   //智冠群雄
        Agility = 3,  //身若鬼魅
        Balance = 4,  //平衡
        Dexterous = 5,//腾挪跳跃
    }

    /// <summary>
    /// Gene element numbered from 1; a default 0 matches no element.
    /// </summary>
    public enum GeneEnum{
        Fire = 1,     //火
        Thunder = 2,  //雷
        Wind = 3,     //风
        Ice = 4,      //冰
    }

}
