/*
 * Keeps one manager, created on first use and kept across scene loads, that turns the UWaitNetwork
 * indicator on and off.
 */
using UnityEngine;

// 서버 응답을 기다리는 동안 UWaitNetwork 표시
public class WaitNetworkManager : MonoBehaviour
{
	static WaitNetworkManager _instance = null;

	public static WaitNetworkManager Get
	{
		get
		{
			if (_instance == null)
			{
				GameObject obj = new GameObject("WaitNetworkManager");
				_instance = obj.AddComponent<WaitNetworkManager>();
				DontDestroyOnLoad(obj);
			}
			return _instance;
		}
	}

	UWaitNetwork WaitUI;

	public void Show()
	{
		// The indicator is found once and cached. If none exists yet, Show does nothing and
		// searches again on the next call. Hide never searches.
		if (WaitUI == null)
			WaitUI = FindObjectOfType<UWaitNetwork>();
		if (WaitUI != null)
			NGUITools.SetActive(WaitUI.gameObject, true);
	}

	public void Hide()
	{
		if (WaitUI != null)
			NGUITools.SetActive(WaitUI.gameObject, false);
	}
}
