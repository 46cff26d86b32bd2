/*
 * Serializable holder with a store id, a friend id string, and crystal, gold, heart and
 * Rune_Ticket counts.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_BuyCrystal {
		public int StoreID { get; set; }
		public string FriendID { get; set; }
		public int Crystal { get; set; }
		public int Gold { get; set; }
		public int Heart { get; set; }
		public int Rune_Ticket { get; set; }
	}
}
