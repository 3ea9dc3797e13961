/// <summary>
/// Holds a few shop and guild text keys as public static string fields, which unlike const values
/// are read at run time and can be reassigned by any caller.
/// </summary>
public class TextConst
{
	public static string happy_shop_reward_score1 = "happy_shop_reward_score1";
	public static string happy_shop_reward_score2 = "happy_shop_reward_score2";
	public static string no_has_guild = "no_has_guild";
	public static string guild_happy_shop_end = "guild_happy_shop_end";
	public static string guild_happy_shop_question = "guild_happy_shop_question";

    public static string buy_btn_text_id = "UI_shop_05";
    public static string buy_desc_text_id = "UI_shop_04";

    public static string giving_jf_score = "happy_shop_giving_score";

	public TextConst()
	{

	}
}
