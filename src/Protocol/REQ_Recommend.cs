/*
 * Request for recommend with a nickname and a HelloGhostID string.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("recommend")]
	public class REQ_Recommend : RequestBase {
		public string NickName { get; set; }
		public string HelloGhostID { get; set; }
	}
}
