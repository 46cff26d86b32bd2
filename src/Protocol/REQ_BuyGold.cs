/*
 * Request for buy_gold that sends only a store ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("buy_gold")]
	public class REQ_BuyGold : RequestBase {
		public int StoreID { get; set; }
	}
}
