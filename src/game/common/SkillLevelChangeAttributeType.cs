namespace game.common
{
    //技能等级变换 变换属性类型

    public enum SkillLevelChangeAttributeType {

		/// <summary>
		/// Values start at 1, so 0 names no attribute type.
		/// </summary>
		target_area = 1,	//目标范围
		target_num = 2,		//目标数量
		target_type = 3
}

   
}
