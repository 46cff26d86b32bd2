/*
 * Request for artifact_enchant carrying a base artifact ID and an element artifact ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("artifact_enchant")]
	public class REQ_ArtifactEnchant : RequestBase {
		public int BaseArfifactID { get; set; }
		public int ElementArtifactID { get; set; }
	}
}
