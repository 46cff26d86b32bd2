/*
 * One mailbox message: string ID, sender, title, body, type code, read flag, send time and
 * attached Annex items.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class MessageData {
		public string Id { get; set; }
		public string FromUserID { get; set; }
		public string title { get; set; }
		public string Message { get; set; }
		public int MsgType { get; set; }
		public bool Read { get; set; }
		public DateTime SendTime { get; set; }
		public List<Annex> Items { get; set; }
	}
}
