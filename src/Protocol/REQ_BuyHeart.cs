/*
 * Request for buy_heart that sends only a store ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("buy_heart")]
	public class REQ_BuyHeart : RequestBase {
		public int StoreID { get; set; }
	}
}
