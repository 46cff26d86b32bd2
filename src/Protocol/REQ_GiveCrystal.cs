/*
 * Request for give_crystal naming a single friend ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("give_crystal")]
	public class REQ_GiveCrystal : RequestBase {
		public string FriendID { get; set; }
	}
}
