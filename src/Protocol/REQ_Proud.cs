/*
 * Request for proud that sends a single HelloGhostID string.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("proud")]
	public class REQ_Proud : RequestBase {
		public string HelloGhostID { get; set; }
	}
}
