/*
 * Defines fixed emoji tokens, each a single letter or digit in square brackets, keyed by a
 * readable name, for code that builds or matches emoji text. The tokens have the bracketed shape
 * that EmojiList's pattern finds in its emoji resource.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmojiConst_c
{
    /// <summary>
    /// Values are compile-time constants, so they are copied into any code that reads them;
    /// changing one here only takes effect for that code after it is rebuilt.
    /// </summary>
    public const string ActivityDegree = "[0]";
    public const string Airticket = "[1]";
    public const string ArenaCurrency = "[2]";
    public const string ByeBye = "[3]";
    public const string Chip = "[4]";
    public const string Complacent = "[5]";
    public const string CunningSmile = "[6]";
    public const string CurlOnesLip = "[7]";
    public const string Diamond = "[8]";
    public const string Disdain = "[9]";
    public const string EnergyCube = "[A]";
    public const string FriendShip = "[B]";
    public const string Gold = "[C]";
    public const string GoldMedal = "[D]";
    public const string Grin = "[E]";
    public const string GuildCurrency = "[F]";
    public const string Lacrimosa = "[G]";
    public const string MartialPoint = "[H]";
    public const string Pitiful = "[T]";
    public const string PlayerExp = "[J]";
    public const string ShopIntegral = "[K]";
    public const string SilverMedal = "[L]";
    public const string Skillpoint = "[M]";
    public const string Smile = "[N]";
    public const string Titter = "[O]";
    public const string TowerCurrency = "[P]";
    public const string Trainticket = "[Q]";
    public const string VipExp = "[R]";
    public const string Vitality = "[S]";
}
