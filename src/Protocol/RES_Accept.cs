/*
 * Result of accept: error code, message ID, a string-to-int-to-string item map and a message list.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Accept {
		public int ErrorCode { get; set; }
		public string MessageID { get; set; }
		public Dictionary<string, Dictionary<int, string>> Items { get; set; }
		public List<MessageData> MessageList { get; set; }
	}
}
