/*
 * Serializable holder with a store id and gold, crystal and heart counts.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_BuyHeart {
		public int StoreID { get; set; }
		public int Gold { get; set; }
		public int Crystal { get; set; }
		public int Heart { get; set; }
	}
}
