/*
 * Request for rank; it has no fields of its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("rank")]
	public class REQ_Rank : RequestBase {
	}
}
