/*
 * Serializable holder with a store id and gold and crystal counts.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_BuyGold {
		public int StoreID { get; set; }
		public int Gold { get; set; }
		public int Crystal { get; set; }
	}
}
