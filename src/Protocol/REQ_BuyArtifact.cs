/*
 * Request for buy_artifact that sends only a lottery price ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("buy_artifact")]
	public class REQ_BuyArtifact : RequestBase {
		public int LotteryPriceID { get; set; }
	}
}
