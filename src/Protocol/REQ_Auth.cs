/*
 * Request for auth carrying the account ID and token, device name, app ID, OS info and client
 * version strings.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("auth")]
	public class REQ_Auth : RequestBase {
		public string KakaoID { get; set; }
		public string KakaoToken { get; set; }
		public string DeviceName { get; set; }
		public string AppID { get; set; }
		public string OsInfo { get; set; }
		public string ClientVersion { get; set; }
	}
}
