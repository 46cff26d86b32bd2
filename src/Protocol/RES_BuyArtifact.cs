/*
 * Serializable holder with an artifact id, gold, crystal and two artifact ticket counts, plus an
 * artifact data list; the ints default to 0.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_BuyArtifact {
		public int ArtifactID { get; set; }
		public int Gold { get; set; }
		public int Crystal { get; set; }
		public int NormalArtifactTicket { get; set; }
		public int RareArtifactTicket { get; set; }
		public List<ArtifactData> ArtifactDataList { get; set; }
	}
}
