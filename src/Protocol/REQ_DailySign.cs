/*
 * Request for daily_sign with an integer type and a day count.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("daily_sign")]
	public class REQ_DailySign : RequestBase {
		public int type { get; set; }
		public int dayCount { get; set; }
	}
}
