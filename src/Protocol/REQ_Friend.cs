/*
 * Request for friend with lists of friend IDs to add and to delete.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("friend")]
	public class REQ_Friend : RequestBase {
		public List<string> AddFriends { get; set; }
		public List<string> DelFreidns { get; set; }
	}
}
