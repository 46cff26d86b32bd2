/*
 * Request for sentlist; it has no fields of its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("sentlist")]
	public class REQ_SentList : RequestBase {
	}
}
