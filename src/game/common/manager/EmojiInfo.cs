/*
 * Value struct holding an emoji's x, y, size and len; assignment copies it.
 */
namespace game.common.manager
{
    //摘录自公会聊天的源代码
    public struct EmojiInfo
    {
        public float x, y;
        public float size;
        public int len;
    }
}
