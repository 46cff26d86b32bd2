/*
 * Item attachment entry: an item ID and how many of it.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class Annex {
		public int ItemID { get; set; }
		public int ItemCount { get; set; }
	}
}
