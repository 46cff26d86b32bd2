/*
 * Request for lottery_rune that sends only a lottery price ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("lottery_rune")]
	public class REQ_LotteryRune : RequestBase {
		public int LotteryPriceID { get; set; }
	}
}
