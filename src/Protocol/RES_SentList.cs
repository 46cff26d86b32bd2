/*
 * Serializable holder with a heart sent list, an invited list and a total invite count.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_SentList {
		public List<HeartSentInfo> HeartSentList { get; set; }
		public List<InvitedInfo> InvitedList { get; set; }
		public int TotalInviteCount { get; set; }
	}
}
