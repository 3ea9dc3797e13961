/*
 * Maps a CurrencyType to a short bracketed tag string for use inside chat or UI text.
 * CT_BIND_TICKET, CT_TALENT_POINT, CT_MARTIALART_POINT and every unlisted value return an empty
 * string.
 */
using game.data;
using game.common;

/// <summary>
/// 表情表
/// </summary>
public class Emoji
{
    /// <summary>
    /// 获取货币类型对应表情符
    /// </summary>
    /// <param name="currencyType"></param>
    /// <returns></returns>
    public static string GetEmojiString(CurrencyType currencyType)
    {
        // Every branch returns a constant, so the result depends only on the enum value. An empty
        // string carries no tag, so a caller cannot tell the three explicitly empty currencies
        // apart from an unmapped value.
        switch (currencyType)
        {
            case CurrencyType.CT_GOLD:
                return "[C]";
            case CurrencyType.CT_TICKET:
                return "[8]";
            case CurrencyType.CT_TOWER_COIN:
                return "[P]";
            case CurrencyType.CT_BIND_TICKET:
                return string.Empty;
            case CurrencyType.CT_ARENA_COIN:
                return "[2]";
            case CurrencyType.CT_CONSORTIA_COIN:
                return "[F]";
            case CurrencyType.CT_MYSTERY_SHOP_POINT:
                return "[K]";
            case CurrencyType.CT_TALENT_POINT:
                return string.Empty;
            case CurrencyType.CT_FATE_POINT:
                return "[4]";
            case CurrencyType.CT_MARTIALART_POINT:
                return string.Empty;
            case CurrencyType.CT_COMMONT_SKILL_POINT:
                return "[M]";
            case CurrencyType.CT_GUILD_EXCHAGNE_COIN:
                return "[B]";
            default:
                return string.Empty;
        }
    }
}
