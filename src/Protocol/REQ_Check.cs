/*
 * Request for check; it has no fields of its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("check")]
	public class REQ_Check : RequestBase {
	}
}
