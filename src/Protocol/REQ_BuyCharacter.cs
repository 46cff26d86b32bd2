/*
 * Request for buy_character that sends only the item ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("buy_character")]
	public class REQ_BuyCharacter : RequestBase {
		public int ItemID { get; set; }
	}
}
