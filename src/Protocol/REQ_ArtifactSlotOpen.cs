/*
 * Request for artifact_slotopen naming the single slot number to open.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("artifact_slotopen")]
	public class REQ_ArtifactSlotOpen : RequestBase {
		public int SlotNum { get; set; }
	}
}
