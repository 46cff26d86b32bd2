using UnityEngine;

// 로비 실시간 연결. 게임 시작 시 닫는다 (이 빌드에서는 여는 곳이 없다).
public class WebSocketService
{
	static WebSocketService _instance = null;

	public static WebSocketService GetInstance()
	{
		if (_instance == null)
			_instance = new WebSocketService();
		return _instance;
	}

	/// <summary>
	/// This only writes a log line. There is no connection here to release.
	/// </summary>
	public void Close()
	{
		Debug.Log("WebSocketService Close");
	}
}
