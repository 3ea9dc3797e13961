/*
 * Writes UI Text content with literal backslash-n pairs turned into real line breaks, and can also
 * set the colour; the GameObject overloads need a Text component on that object.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Assets.Scripts.common.utils;
using DG.Tweening;

public class TextUtil
{
    static public void SetText(GameObject go,string text)
    {
        Text t = go.GetComponent<Text>();
		// 强行换行..汗
		t.text = text.Replace("\\n","\n");
    }

    static public void SetText(GameObject go,string text,Color color)
    {
        Text t = go.GetComponent<Text>();
        SetText(t, text, color);
    }

    static public void SetText(GameObject go, string text, string color)
    {
        SetText(go, text, ColorUtils.GetColor(color));
    }

    static public void SetText(Text t,string text,Color color)
    {
        t.text = text.Replace("\\n", "\n");
        t.color = color;
    }
}
