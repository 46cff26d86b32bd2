/*
 * Request for heart that sends a single HelloGhostID string.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("heart")]
	public class REQ_Heart : RequestBase {
		public string HelloGhostID { get; set; }
	}
}
