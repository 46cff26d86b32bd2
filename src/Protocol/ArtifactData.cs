/*
 * Serializable artifact record holding an ID, a count, a UID, a point value and a registration
 * date.
 */
using System;
namespace Protocol {
	[Serializable]
	public class ArtifactData {
		public int ID { get; set; }

		public int Count { get; set; }

		public ulong	UID{get;set;}
		public int		Point{get;set;}
		public DateTime RegDate { get; set; }
	}
}
