// Stand-in for the UniWebView plugin (native web view component): keeps the URL and shown state, logs loads and raises its events in the next frame.
using System;
using UnityEngine;

public class UniWebViewEdgeInsets
{
    public int top, left, bottom, right;

    public UniWebViewEdgeInsets(int top, int left, int bottom, int right)
    {
        this.top = top; this.left = left; this.bottom = bottom; this.right = right;
    }
}

public class UniWebViewMessage
{
    public string path;
}

public class UniWebView : MonoBehaviour
{
    public string url;
    public UniWebViewEdgeInsets insets;
    public bool shown;
    public string spinnerText;

    public event Action<UniWebView, UniWebViewMessage> OnReceivedMessage;
    public event Action<UniWebView, bool, string> OnLoadComplete;
    public event Func<UniWebView, bool> OnWebViewShouldClose;
    public event Action<UniWebView, string> OnEvalJavaScriptFinished;

    public void Load()
    {
        Debug.Log("UniWebView.Load " + url);
        EngineHost.Post(() => { if (OnLoadComplete != null) OnLoadComplete(this, true, null); });
    }

    public void Show()
    {
        shown = true;
    }

    public void Hide()
    {
        shown = false;
    }

    public void SetSpinnerLabelText(string text)
    {
        spinnerText = text;
    }

    // No script engine behind the page: the script is logged and the result comes back empty.
    public void EvaluatingJavaScript(string javaScript)
    {
        Debug.Log("UniWebView.EvaluatingJavaScript " + javaScript);
        EngineHost.Post(() => { if (OnEvalJavaScriptFinished != null) OnEvalJavaScriptFinished(this, string.Empty); });
    }
}
