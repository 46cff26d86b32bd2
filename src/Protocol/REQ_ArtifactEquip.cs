/*
 * Request for artifact_equip: the slot number and the artifact ID for it.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("artifact_equip")]
	public class REQ_ArtifactEquip : RequestBase {
		public int SlotNum { get; set; }
		public int ArtifactID { get; set; }
	}
}
