/*
 * Request under command weapon_equip that names a character ID and the weapon ID to equip.
 */
using System;
namespace Protocol {
	[Serializable]
	[Command("weapon_equip")]
	public class REQ_EquipWeapon : RequestBase {
		public REQ_EquipWeapon() {
		}

        public int CharacterID { get; set; }

        public int WeaponID { get; set; }
    }
}
