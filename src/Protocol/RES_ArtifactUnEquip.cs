/*
 * Serializable holder pairing an artifact slot list with an artifact data list, with no logic of
 * its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_ArtifactUnEquip {
		public List<ArtifactSlotData> SlotList { get; set; }
		public List<ArtifactData> ArtifactDataList { get; set; }
	}
}
