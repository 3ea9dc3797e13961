// Stand-in for the UniWebView plug-in (a native web view). There is no browser on this host: the view
// keeps its url, history and shown state, and a load of a page answers through OnLoadComplete with
// the failure a device without a web view gives.
using System.Collections.Generic;
using UnityEngine;

public enum UniWebViewOrientation
{
    Portrait,
    LandScape
}

public class UniWebViewEdgeInsets
{
    public int top;
    public int left;
    public int bottom;
    public int right;

    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }
}

public struct UniWebViewMessage
{
    public string rawMessage;
    public string scheme;
    public string path;
    public Dictionary<string, string> args;
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate void LoadBeginDelegate(UniWebView webView, string loadingUrl);
    public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
    public delegate void ReceivedKeyCodeDelegate(UniWebView webView, int keyCode);
    public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView webView, UniWebViewOrientation orientation);

    public event LoadCompleteDelegate OnLoadComplete;
    public event LoadBeginDelegate OnLoadBegin;
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;
    public event InsetsForScreenOreitationDelegate InsetsForScreenOreitation;

    public string url;
    public bool toolBarShow;

    readonly List<string> history = new List<string>();
    int current = -1;

    public bool Shown { get; private set; }

    public void Load()
    {
        if (string.IsNullOrEmpty(url)) return;
        history.RemoveRange(current + 1, history.Count - current - 1);
        history.Add(url);
        current = history.Count - 1;
        Navigate();
    }

    public void Reload()
    {
        if (current >= 0) Navigate();
    }

    public bool CanGoBack()
    {
        return current > 0;
    }

    public bool CanGoForward()
    {
        return current < history.Count - 1;
    }

    public void GoBack()
    {
        if (!CanGoBack()) return;
        current--;
        Navigate();
    }

    public void GoForward()
    {
        if (!CanGoForward()) return;
        current++;
        Navigate();
    }

    /// <summary>
    /// The fade argument is ignored and only Shown changes, after the insets handler is asked;
    /// UniWebView animates the native view in and out.
    /// </summary>
    public void Show(bool fade = false)
    {
        if (InsetsForScreenOreitation != null)
            InsetsForScreenOreitation(this, Screen.width > Screen.height ? UniWebViewOrientation.LandScape : UniWebViewOrientation.Portrait);
        Shown = true;
    }

    public void Hide(bool fade = false)
    {
        Shown = false;
    }

    /// <summary>
    /// Raises both events at once inside Load, Reload, GoBack or GoForward, before the call
    /// returns, where UniWebView raises them later from the native view.
    /// </summary>
    void Navigate()
    {
        string page = history[current];
        if (OnLoadBegin != null) OnLoadBegin(this, page);
        if (OnLoadComplete != null) OnLoadComplete(this, false, "No web view on this host: " + page);
    }
}
