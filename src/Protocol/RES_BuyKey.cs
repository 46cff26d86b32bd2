/*
 * Serializable holder with only gold and crystal counts, both defaulting to 0.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_BuyKey {
		public int Gold { get; set; }
		public int Crystal { get; set; }
	}
}
