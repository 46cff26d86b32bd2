/*
 * Request for invite that names one friend ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("invite")]
	public class REQ_Invite : RequestBase {
		public string FriendID { get; set; }
	}
}
