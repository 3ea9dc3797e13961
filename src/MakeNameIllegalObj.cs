/*
 * Validates player names and masks banned words in text. Each row holds one banned substring.
 * Build also fills the static m_shieldStr set of forbidden characters, which CheckPlayerName
 * needs, so at least one row must be built first. ChenckAndChangeIllegalString and GetStarStr
 * reuse the static buffers m_listEmojiUse and m_strBuilder, so they keep state between calls and
 * are not reentrant.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using game.common.manager;
using game.common.ui;

public class MakeNameIllegalObj : CsvBase
{
    public string illegal_name;
    public static HashSet<string> m_shieldStr;

    /// <summary>
    /// Every row's Build creates the same set and replaces the static one, so the set from the last
    /// built row is the one used.
    /// </summary>
    public override void Build ()
	{
        HashSet<string> hashSet = new HashSet<string>();
        hashSet.Add(" ");
        hashSet.Add("　");
        hashSet.Add("\r\n");
        hashSet.Add("\r");
        hashSet.Add("\n");
        hashSet.Add("\t");
        hashSet.Add("\v");
        hashSet.Add(@"\");
        MakeNameIllegalObj.m_shieldStr = hashSet;
    }

    /// <summary>
    /// Checks run in this order, and the first failure sets the alert: empty, longer than 7 chars,
    /// a single ASCII digit or letter (codes 48–57, 65–90, 97–122), any shielded character, an
    /// emoji sign, then a banned substring. For example, "A" fails as a single letter, while one
    /// non-ASCII character passes that step.
    /// </summary>
    public static bool CheckPlayerName(string name, out string alert)
    {
        if (string.IsNullOrEmpty(name))
        {
            alert = TextCsv.Load("Tips_makename_error01");
            return false;
        }
        if (name.Length > 7)
        {
            alert = TextCsv.Load("Tips_makename_error03", new object[]
            {
                7
            });
            return false;
        }
        if (name.Length == 1)
        {
            int num = Convert.ToInt32(name[0]);
            if ((num >= 48 && num <= 57) || (num >= 65 && num <= 90) || (num >= 97 && num <= 122))
            {
                alert = TextCsv.Load("Tips_makename_error11");
                return false;
            }
        }
        HashSet<string>.Enumerator enumerator = MakeNameIllegalObj.m_shieldStr.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (name.Contains(enumerator.Current))
            {
                alert = TextCsv.Load("Tips_makename_error08");
                return false;
            }
        }
        string str_sign;
        if (EmojiDataManager.Instance.IsContainEmojiSign(name, out str_sign))
        {
            alert = TextCsv.Load("Tips_makename_error10", new object[]
            {
                str_sign
            });
            return false;
        }
        if (CheckIsNameInDatas(name))
        {
            alert = TextCsv.Load("Tips_makename_error02");
            return false;
        }
        alert = string.Empty;
        return true;
    }

    /// <summary>
    /// Case-sensitive substring match against every row. The first hit is logged as a coloured
    /// warning and returns true.
    /// </summary>
    public static bool CheckIsNameInDatas(string strName)
    {
        List<MakeNameIllegalObj> list = StaticData.GetList<MakeNameIllegalObj>();
        for (int i = 0; i < list.Count; i++)
        {
            if (strName.Contains(list[i].illegal_name))
            {
                SuperDebug.LogWarning(UICommonString.GetContainColorString("屏蔽字：" + list[i].illegal_name, "00FFFFC5"));
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Bracketed tokens such as "[ab1]" are saved with their index before masking and written back
    /// afterwards, so a banned word inside a token is restored. With "ab" banned, "[ab1]x" becomes
    /// "[**1]x" and then "[ab1]x" again. Masking never changes the length, which keeps the saved
    /// indices valid.
    /// </summary>
    public static string ChenckAndChangeIllegalString(string strName)
    {
        string text = strName;
        List<MakeNameIllegalObj> list = StaticData.GetList<MakeNameIllegalObj>();
        MakeNameIllegalObj.m_listEmojiUse.Clear();
        MakeNameIllegalObj.EmojiUse emojiUse = default(MakeNameIllegalObj.EmojiUse);
        MatchCollection matchCollection = Regex.Matches(text, "\\[[a-z0-9A-Z]+\\]");
        for (int i = 0; i < matchCollection.Count; i++)
        {
            emojiUse.index = matchCollection[i].Index;
            emojiUse.sign = matchCollection[i].Value;
            MakeNameIllegalObj.m_listEmojiUse.Add(emojiUse);
        }
        for (int j = 0; j < list.Count; j++)
        {
            if (text.Contains(list[j].illegal_name))
            {
                text = text.Replace(list[j].illegal_name, MakeNameIllegalObj.GetStarStr(list[j].illegal_name.Length));
            }
        }
        for (int k = 0; k < MakeNameIllegalObj.m_listEmojiUse.Count; k++)
        {
            text = MakeNameIllegalObj.ReplaceStr(text, MakeNameIllegalObj.m_listEmojiUse[k].index, MakeNameIllegalObj.m_listEmojiUse[k].sign);
        }
        return text;
    }

    /// <summary>
    /// Returns count asterisks built in the shared m_strBuilder, which is cleared first; zero gives
    /// an empty string.
    /// </summary>
    public static string GetStarStr(int count)
    {
        MakeNameIllegalObj.m_strBuilder.Remove(0, MakeNameIllegalObj.m_strBuilder.Length);
        for (int i = 0; i < count; i++)
        {
            MakeNameIllegalObj.m_strBuilder.Append("*");
        }
        return MakeNameIllegalObj.m_strBuilder.ToString();
    }

    /// <summary>
    /// Overwrites characters in place from startIndex without changing the length. newStr must fit
    /// inside oldStr from that index, or indexing throws.
    /// </summary>
    public static string ReplaceStr(string oldStr, int startIndex, string newStr)
    {
        char[] array = oldStr.ToCharArray();
        for (int i = 0; i < newStr.Length; i++)
        {
            array[i + startIndex] = newStr[i];
        }
        return new string(array);
    }

    public static StringBuilder m_strBuilder = new StringBuilder();
    private static List<MakeNameIllegalObj.EmojiUse> m_listEmojiUse = new List<MakeNameIllegalObj.EmojiUse>();
    private struct EmojiUse
    {
        public int index;
        public string sign;
    }
}
