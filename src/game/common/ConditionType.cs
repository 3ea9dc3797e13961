namespace game.common
{
    /// <summary>
    /// Values start at 1, so an uninitialised field holding 0 matches none of these condition
    /// kinds.
    /// </summary>
    public enum ConditionType
    {
        ATTRIBUTE = 1,                  //英雄身上抗攻击，抗护盾或者抗治疗属性 switch括
        ATTRIBUTE_COMPARE_TARGET = 2,   //0类型时，比较自身与目标的抗攻击，抗护盾或者抗治疗属性的大小 switch括
        EXSIT_TYPE = 3,                 //0类型时，目标与自己的相对位置                switch括
        ATTRIBUTE_COMPARE_NUM = 4,      //英雄身上属性，与一个数值(如Hp,Attack 等属性) switch括
        IN_STATUS = 5,                  //角色身上正处于的状态，如昏迷 ,晕眩,封禁, 灵火, 鬼魂, 麻痹等switch括
        EXIST_HERO = 6,                  //场上存在此英雄
        EXIST_GENE = 7,                  //场上存在此基因
        EXIST_MIST = 8,                 //场上存在此心魔
        GENE_COUNT = 9,                 //场上拥有某类型的基因个数
        SKILL_BE_ATTACK = 10,           // 角色被敌方的什么类型技能打击
    };
}
