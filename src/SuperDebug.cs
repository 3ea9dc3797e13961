using game.modules;
using UnityEngine;

/// <summary>
/// The game's log front end. Every call goes to Unity's Debug. A colour tag, when given, wraps the
/// message in a rich-text colour so the module's lines stand out in the console.
/// </summary>
public static class SuperDebug
{
    private static string Paint(object _message, IDebugColor _color)
    {
        string text = _message == null ? "null" : _message.ToString();
        if (_color == null || string.IsNullOrEmpty(_color._color))
        {
            return text;
        }
        return "<color=" + _color._color + ">" + text + "</color>";
    }

    public static void Log(object _message)
    {
        Debug.Log(_message);
    }

    public static void Log(object _message, IDebugColor _color)
    {
        Debug.Log(Paint(_message, _color));
    }

    public static void LogFormat(string _format, params object[] _args)
    {
        Debug.Log(string.Format(_format, _args));
    }

    public static void LogWarning(object _message)
    {
        Debug.LogWarning(_message);
    }

    public static void LogWarning(object _message, IDebugColor _color)
    {
        Debug.LogWarning(Paint(_message, _color));
    }

    public static void LogWarningFormat(string _format, params object[] _args)
    {
        Debug.LogWarning(string.Format(_format, _args));
    }

    public static void LogError(object _message)
    {
        Debug.LogError(_message);
    }

    public static void LogError(object _message, IDebugColor _color)
    {
        Debug.LogError(Paint(_message, _color));
    }

    public static void LogErrorFormat(string _format, params object[] _args)
    {
        Debug.LogError(string.Format(_format, _args));
    }

    /// <summary>
    /// For faults that must never happen: logged as an error with a marker in front.
    /// </summary>
    public static void LogSuperError(object _message)
    {
        Debug.LogError("[SuperError] " + _message);
    }
}
