/*
 * One pet record: ID, grade and rune points.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class PetData {
		public int ID { get; set; }
		public int Grade { get; set; }
		public int RunePoint { get; set; }
	}
}
