/*
 * Serializable holder with a friend id string, a friend character id and a crystal count.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_CallFriend {
		public string FriendId { get; set; }
		public int FriendCharId { get; set; }
		public int Crystal { get; set; }
	}
}
