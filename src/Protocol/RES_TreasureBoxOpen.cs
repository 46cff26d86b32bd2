/*
 * Serializable reply holding the treasure box states as a list of integers.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_TreasureBoxOpen {
		public RES_TreasureBoxOpen() {
		}
		
		public List<int> TreasureBoxState { get; set; }
	}
}
