/*
 * Request for call_friend: the stage ID plus the friend's ID, character ID and weapon ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("call_friend")]
	public class REQ_CallFriend : RequestBase {
		public int StageId { get; set; }
		public string FriendId { get; set; }
		public int FriendCharId { get; set; }
		public int FriendWeaponId { get; set; }
	}
}
