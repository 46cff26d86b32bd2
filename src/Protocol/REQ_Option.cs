/*
 * Request for option sending the push alarm and heart receiving switches.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("option")]
	public class REQ_Option : RequestBase {
		public bool PushAlarm { get; set; }
		public bool ReceiveHeart { get; set; }
	}
}
