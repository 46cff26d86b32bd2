/*
 * Request for buy_gift with a gift ID and two string identifiers, ssid and pbid.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("buy_gift")]
	public class REQ_BuyGift : RequestBase {
		public int GiftId { get; set; }
		public string ssid { get; set; }
		public string pbid { get; set; }
	}
}
