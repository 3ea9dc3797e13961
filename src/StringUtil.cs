/*
 * Static string helpers for UI text: trimming prefab paths, digit checks, compact number
 * formatting with unit suffixes from TextCsv, placeholder substitution, rich-text colouring of
 * marked sections, half/full-width conversion and hex colour parsing. Every ModifyHintText
 * overload ends in the bool[] version, which on each pass finds the first start and first end
 * marker, strips them and may wrap the contents in a color tag.
 */
using System.Text;
using UnityEngine;
using System.Globalization;
using System;
using System.Collections.Generic;
using Assets.Scripts.common.utils;


public static class StringUtil
{
    static public string getViewPath(string description)
    {
        // When ".prefab" is missing, IndexOf gives -1 and pos becomes 6, so the first six
        // characters come back; with it present, "UI/Shop.prefab#x" gives "UI/Shop.prefab".
        int pos = description.IndexOf(".prefab") + ".prefab".Length;
        string staticPath = description.Substring(0, pos);

        return staticPath;
    }

    static public bool IsNumeric(string str)
    {

        if (str == null || str.Length == 0)    //验证这个参数是否为空
            return false;                           //是，就返回False
        ASCIIEncoding ascii = new ASCIIEncoding();//new ASCIIEncoding 的实例
        // ASCIIEncoding turns non-ASCII characters into '?', which fails the range check, so only
        // strings made wholly of 0-9 pass and signs or decimal points fail.
        byte[] bytestr = ascii.GetBytes(str);         //把string类型的参数保存到数组里

        foreach (byte c in bytestr)                   //遍历这个数组里的内容
        {
            if (c < 48 || c > 57)                          //判断是否为数字
            {
                return false;                              //不是，就返回False
            }
        }
        return true;
    }

    /// <summary>
    /// Digits are truncated, not rounded. 123456 has 6 digits, its fourth-from-last is '3', giving
    /// "12.3W"; 120000 gives "12W"; 129999 gives "12.9W"; 123456789 has 9 digits, giving "1E". A
    /// minus sign counts toward the length.
    /// </summary>
    static public string getNumString(int num)
    {
        String numStr = num.ToString();
        int len = numStr.Length;
        string resultStr = numStr; 
        if (numStr.Length > 8)
        {
            resultStr = numStr.Substring(0, len - 8) + "E";
        }
        else if (numStr.Length > 5)
        {
            if(numStr.Substring(len - 4, 1) != "0")
                resultStr = numStr.Substring(0, len - 4) + "." + numStr.Substring(len - 4, 1) + "W";
            else
                resultStr = numStr.Substring(0, len - 4) + "W";
        }
        return resultStr;
    }

    /// <summary>
    /// 格式化字符串
    /// </summary>
	static public string FormatString(string content, string[] args)
    {
        // Replacement runs in order, so a value containing a later placeholder such as "{1}" is
        // itself replaced on a later pass; "{0} of {1}" with ["3","5"] gives "3 of 5".
        for (int i = 0; i < args.Length; i++)
        {
            content = content.Replace("{" + i + "}", args[i]);
        }
        return content;
    }

    /// <summary>
    /// 修改字符串中需要变色的部分
    /// </summary>
    /// <param name="text">原始字符串</param>
    /// <param name="color">变色的颜色</param>
    /// <param name="start">起始符</param>
    /// <param name="end">截止符</param>
    static public string ModifyHintText(string text, string color, string start, string end)
    {
        // One true entry per occurrence of start, so every marked section is coloured.
        bool[] actives = new bool[GetContainsTextCount(text, start)];
        for (int i = 0; i < actives.Length; i++)
        {
            actives[i] = true;
        }
        return ModifyHintText(text, color, actives, start, end);
    }

    static public string ModifyHintText(string text, string[] colors, string start, string end)
    {
        // Each pass colours the first remaining marked section, so section i gets colors[i].
        for (int i = 0; i < colors.Length; i++)
        {
            text = ModifyHintText(text, colors[i], new bool[] { true }, start, end);
        }
        return text;
    }

    static public string ModifyHintText(string text, Color color, string start, string end)
    {
        return ModifyHintText(text, ColorUtils.GetHtmlColor(color), start, end);
    }

    // 可选择性的修改指定的部分
    static public string ModifyHintText(string text, string color, bool[] actives, string start, string end)
    {
        int index;
        int lastIndex;
        string desc;
        string strContent;
        // The inner text is found by dropping one character at each end, so start and end are
        // treated as single characters. Example: "Get {5} gold" with "{" and "}" gives index 4 and
        // lastIndex 6, so strContent is "{5}" and desc is "5", and the result is "Get
        // <color=red>5</color> gold" for color "red". If actives has more entries than there are
        // sections, index becomes -1 and Substring throws.
        for (int i = 0; i < actives.Length; i++)
        {
            index = text.IndexOf(start);
            lastIndex = text.IndexOf(end);
            strContent = text.Substring(index, lastIndex - index + 1);
            desc = strContent.Substring(1, strContent.Length - 2);
            // A false entry still strips the markers but leaves the text uncoloured.
            if (actives[i])
            {
                desc = "<color=" + color + ">" + desc + "</color>";
            }
            text = text.Remove(index, strContent.Length);
            text = text.Insert(index, desc);
        }

        return text;
	}

    static public string ModifyHintText(string text, Color color, bool[] actives)
    {
        return ModifyHintText(text, ColorUtils.GetHtmlColor(color), actives, "{", "}");
    }

    // 获得包含 find 的次数
    static public int GetContainsTextCount(string text, string find)
    {
        int count = 0;
        // Advancing by one past each hit counts overlapping matches: "aaa" with "aa" gives 2.
        for (int i = 0; i < text.Length; )
        {
            if (text.IndexOf(find, i) != -1)
            {
                i = text.IndexOf(find, i) + 1;
                count++;
            }
            else
                break;
        }
        return count;
    }

    /// <summary>
    /// Pads only one-character strings: "7" becomes "07", and an empty string stays empty.
    /// </summary>
    static public string GetX2Format(string text)
    {
        if (1 == text.Length)
        {
            return "0" + text;
        }
        return text;
    }

    static public string ReplaceText(string text, string compare, string replace)
    {
        return text.Replace(compare, replace);
    }


    /// <summary>
    /// Above 999999 the value is shown in tens of thousands with one truncated decimal: 1234567
    /// becomes 1234 and shows as 123.4, while 1230000 becomes 1230 and shows as 123, each followed
    /// by the unit text.
    /// </summary>
    static public string ShowResNum(int resNum)
    {
        if (resNum > 999999)
        {
            resNum = resNum / 1000;

            return (resNum % 10 == 0 ? resNum / 10 : (1.0f * resNum / 10f)).ToString() + TextCsv.Load("UI_currency_unit");
        }

        return resNum.ToString();
    }

    // 需要传入技能, 装备金币缩短需要的倍数; without one the unit is 10000 (UI_currency_unit), as SSTaskTools callers pass
    static public string ShowItemGoldNum(int num, float scaleNum = 10000f)
    {
        string returnStr = string.Empty;
        // Above 9999999 only whole tens of millions are shown, e.g. 25000000 gives "2" plus the
        // larger unit.
        if (num > 9999999)
        {
            int resuleNum = num / 10000000;
            returnStr = string.Format("{0}{1}", resuleNum, TextCsv.Load("UI_currency_unit_1"));
        }
        else if (num > scaleNum * 10 - 1)
        {
            // With the default scale, 123456 gives 12.3 and 150000 gives 15; 99999 and below fall
            // through to the raw number. Math.Round rounds halves to even by default.
            double resuleNum = Math.Round(num / scaleNum, 1);
            returnStr = string.Format("{0}{1}", resuleNum, TextCsv.Load("UI_currency_unit"));
        }
        else
        {
            returnStr = num.ToString();
        }
        return returnStr;
    }

    static public string TranferActivityTxt(string desc)
    {
        // Only these two entities are decoded; others such as &amp; stay as written.
        desc = desc.Replace("&gt;", ">");
        desc = desc.Replace("&lt;", "<");
        return desc;
    }

    //半角 to 全角 新加
    static public string ToSBC(string input)
    {

        char[] array = input.ToCharArray();

        for (int i = 0; i < array.Length; i++)
        {

            // Space 32 maps to the ideographic space 12288; other printable ASCII 33..126 shift by
            // 65248 into the full-width block. Control characters below 32 stay as they are.
            if (array[i] == 32)
            {

                array[i] = (char)12288;

            }
            else if (array[i] > 32 && array[i] < 127)
            {

                array[i] = (char)(array[i] + 65248);

            }

        }

        return new string(array);

    }
    /// <summary>
    /// Same mapping as the string overload, for a single character.
    /// </summary>
    static public char ToSBC(char input)
    {

        if (input == 32)
        {

            return (char)12288;

        }
        else if (input > 32 && input < 127)
        {

            return (char)(input + 65248);

        }

        return input;
    }

    //全角 to 半角 新加
    static public string ToDBC(string input)
    {

        char[] array = input.ToCharArray();

        for (int i = 0; i < array.Length; i++)
        {

            // Reverse of ToSBC: ideographic space becomes a space and 65281..65374 map back to
            // 33..126.
            if (array[i] == 12288)
            {

                array[i] = (char)32;

            }
            else if (array[i] > 65280 && array[i] < 65375)
            {

                array[i] = (char)(array[i] - 65248);

            }

        }

        return new string(array);

    }
    static public char ToDBC(char input)
    {

        if (input == 12288)
        {

            return (char)32;

        }
        else if (input > 65280 && input < 65375)
        {

            return (char)(input - 65248);

        }

        return input;
    }

    /// <summary>
    /// Any "0x" or "#" is removed wherever it appears. "#FF8000" gives (255, 128, 0, 255); fewer
    /// than six hex digits throws, and alpha is read only when exactly eight remain, so seven or
    /// more than eight leave it at 255.
    /// </summary>
    static public Color32 HexToColor(this string hex)
    {
        hex = hex.Replace("0x", "");//in case the string is formatted 0xFFFFFF
        hex = hex.Replace("#", "");//in case the string is formatted #FFFFFF
        byte a = 255;//assume fully visible unless specified in hex
        byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        //Only use alpha if the string has enough characters
        if (hex.Length == 8)
        {
            a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
        }
        
        return new Color32(r, g, b, a);
    }
}
