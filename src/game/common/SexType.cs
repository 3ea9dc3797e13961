/*
 * Gender filter: Man 1, Woman 2, and Both 3 for either one.
 */
namespace game.common
{
   public enum  SexType
    {
        Man = 1,
        Woman = 2,
        Both = 3
    }
}
