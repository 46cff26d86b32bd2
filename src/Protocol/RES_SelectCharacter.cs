/*
 * Serializable holder with one int, EquipCharacterID, defaulting to 0.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_SelectCharacter {
		public int EquipCharacterID { get; set; }
	}
}
