/*
 * Serializable holder with one int, EquipPetID, defaulting to 0.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_SelectPet {
		public int EquipPetID { get; set; }
	}
}
