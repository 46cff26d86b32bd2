/*
 * Serializable reply carrying the character ID, the weapon ID and a list of weapon records.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_EquipWeapon {
		public RES_EquipWeapon() {
		}

		public int CharacterID { get; set; }

        public int WeaponID { get; set; }

        public List<WeaponData> WeaponDataList { get; set; }
    }
}
