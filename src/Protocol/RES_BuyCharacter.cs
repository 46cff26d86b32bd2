/*
 * Serializable holder with a character id, gold, crystal, a character dictionary keyed by int, an
 * artifact slot list and one WeaponDetail.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_BuyCharacter {
		public int CharacterID { get; set; }
		public int Gold { get; set; }
		public int Crystal { get; set; }
		public Dictionary<int, CharacterData> CharDataList { get; set; }
		public List<ArtifactSlotData> SlotList { get; set; }
		public WeaponDetail AddWeaponDetail { get; set; }
	}
}
