/*
 * Request for maintenance; it has no fields of its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("maintenance")]
	public class REQ_Maintenance : RequestBase {
	}
}
