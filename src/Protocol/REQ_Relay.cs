/*
 * Request for relay; it has no fields of its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("relay")]
	public class REQ_Relay : RequestBase {
	}
}
