/// <summary>
/// Loc loads text for a key via TextCsv.Load, returning the key when the result is empty.
/// </summary>
public static class TextExtension
{
    public static string Loc(this string text, params object[] param_list)
    {
        string str = TextCsv.Load(text, param_list);
        if (string.IsNullOrEmpty(str))
        {
            return text;
        }
        return str;
    }
}
