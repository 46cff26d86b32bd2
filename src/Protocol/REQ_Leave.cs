/*
 * Request for leave; it has no fields of its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("leave")]
	public class REQ_Leave : RequestBase {
	}
}
