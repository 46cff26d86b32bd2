/*
 * Request for message; it has no fields of its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("message")]
	public class REQ_Message : RequestBase {
	}
}
