/*
 * Serializable holder with a friend id string, an invite count, a next heart value, a call friend
 * item count and FriendCallStack.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Invite {
		public string FriendID { get; set; }
		public int InviteCount { get; set; }
		public int NextHeart { get; set; }
		public int ItemCount_CallFriend { get; set; }
		public int FriendCallStack { get; set; }
	}
}
