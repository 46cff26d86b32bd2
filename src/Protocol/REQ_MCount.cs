/*
 * Request for mcount; it has no fields of its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("mcount")]
	public class REQ_MCount : RequestBase {
	}
}
