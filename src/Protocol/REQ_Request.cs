/*
 * Request for request naming a single friend ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("request")]
	public class REQ_Request : RequestBase {
		public string FriendID { get; set; }
	}
}
