/*
 * Request for buy_storeitem that sends only an item ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("buy_storeitem")]
	public class REQ_BuyStoreItem : RequestBase {
		public int ItemID { get; set; }
	}
}
