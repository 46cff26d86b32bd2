/*
 * Per-character record: ID, grade, rune points, equipped weapon detail as a ulong, and
 * registration time.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class CharacterData {
		public int ID { get; set; }
		public int Grade { get; set; }
		public int RunePoint { get; set; }
		public ulong EquipWeaponDetail { get; set; }
		public DateTime RegDate { get; set; }
	}
}
