/*
 * One artifact slot: slot number, the artifact ID and a ulong UID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class ArtifactSlotData {
		public int SlotNum { get; set; }
		public int ArtifactID { get; set; }
		public ulong UID { get; set; }
	}
}
