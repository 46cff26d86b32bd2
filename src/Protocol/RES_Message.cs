/*
 * Serializable holder wrapping one MessageData list, which is null until set.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Message {
		public List<MessageData> MessageList { get; set; }
	}
}
