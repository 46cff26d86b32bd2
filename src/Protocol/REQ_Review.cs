/*
 * Request for review; it has no fields of its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("review")]
	public class REQ_Review : RequestBase {
	}
}
