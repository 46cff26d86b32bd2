/*
 * Request tagged with command accept, naming a message ID and a read flag.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("accept")]
	public class REQ_Accept : RequestBase {
		public string MessageID { get; set; }
		public bool Read { get; set; }
	}
}
