/*
 * Request for buy_pet with an item ID and an IsChangeType flag.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("buy_pet")]
	public class REQ_BuyPet : RequestBase {
		public int ItemID { get; set; }
		public bool IsChangeType { get; set; }
	}
}
