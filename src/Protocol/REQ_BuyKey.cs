/*
 * Request for buy_key that sends only a store ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("buy_key")]
	public class REQ_BuyKey : RequestBase {
		public int StoreID { get; set; }
	}
}
