/*
 * Request for join that sends only the account ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("join")]
	public class REQ_Join : RequestBase {
		public string KakaoID { get; set; }
	}
}
