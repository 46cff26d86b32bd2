using System;

// Game server address: GAME_SERVER_URL if set, else the server stand-in on this machine.
public static class NetConnetUrl {
	static string queryUrl;

	public static string QueryUrl {
		get {
			// The address is read once and cached; setting null or empty makes the next get read
			// the environment again.
			if (string.IsNullOrEmpty(queryUrl)) {
				queryUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
				if (string.IsNullOrEmpty(queryUrl))
					queryUrl = "http://127.0.0.1:7350";
			}
			return queryUrl;
		}
		set { queryUrl = value; }
	}
}
