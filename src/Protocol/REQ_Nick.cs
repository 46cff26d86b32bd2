/*
 * Request for nick with a nickname and a HelloGhostID string.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("nick")]
	public class REQ_Nick : RequestBase {
		public string NickName { get; set; }
		public string HelloGhostID { get; set; }
	}
}
