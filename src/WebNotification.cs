/*
 * Shows a notice panel and opens pages in a UniWebView on the same object.
 */
using UnityEngine;
using Protocol;

// 웹 공지 팝업
public class WebNotification : MonoBehaviour
{
    UniWebView WebView;

    public void ShowPopup(NoticeInfo info)
    {
        NGUITools.SetActive(gameObject, true);

        // 하루에 한번 보이도록 날짜를 저장
        string strDateString = string.Format("{0:d}", System.DateTime.Now);
        // The value is the short date in the current culture's format, stored under "WebNotice"
        // followed by the notice ID.
        GameDataSerializeManager.SetStringUserID("WebNotice" + info.ID, strDateString);
    }

    public void ActivateWebView(string url)
    {
        // Reuses an attached web view, or adds one the first time.
        if (WebView == null)
        {
            WebView = GetComponent<UniWebView>();
            if (WebView == null)
                WebView = gameObject.AddComponent<UniWebView>();
        }

        WebView.url = url;
        WebView.Load();
        WebView.Show();
    }
}
