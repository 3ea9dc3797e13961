namespace game.common
{
    //评级类型
    public enum GradeType
    {

         /// <summary>
         /// FIRST is 0, so a default-initialised value reads as the top tier.
         /// </summary>
         FIRST = 0,  //第一战力档

         SECOND = 1, //第二战力档

         OTHER = 2
    }

}
