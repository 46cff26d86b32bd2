/*
 * Request for checkin sending a single integer Choice.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("checkin")]
	public class REQ_CheckIn : RequestBase {
		public int Choice { get; set; }
	}
}
