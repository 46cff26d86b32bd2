/*
 * Request for artifact_unequip: slot number, artifact ID and the item's ulong UID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("artifact_unequip")]
	public class REQ_ArtifactUnEquip : RequestBase {
		public int SlotNum { get; set; }
		public int ArtifactID { get; set; }
		public ulong UID { get; set; }
	}
}
