/*
 * Two team talent kinds, 1 and 2; zero names neither, so the default matches none.
 */
namespace game.common
{
    public enum TeamTalentType {

		AttributeChange = 1,	//属性变化

		SuppressAttributeChange = 2,	//被压制属性变化
	}

   
}
