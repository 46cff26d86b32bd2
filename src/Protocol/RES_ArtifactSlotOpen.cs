/*
 * Result of opening a slot: the slot number and a crystal count.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_ArtifactSlotOpen {
		public int SlotNum { get; set; }
		public int Crystal { get; set; }
	}
}
