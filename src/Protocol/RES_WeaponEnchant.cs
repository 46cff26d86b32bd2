/*
 * Serializable reply to a weapon enchant with a success flag, the base, element and reward weapon
 * IDs, the weapon list, the character ID and data, and gold and crystal.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_WeaponEnchant {
		public RES_WeaponEnchant() {
		}

		public bool IsSuccess { get; set; }
        public int BaseWeaponID { get; set; }
        public int ElementWeaponID { get; set; }
        public int RewardWeaponID { get; set; }
        public List<WeaponData> WeaponDataList { get; set; }

        public int CharacterID { get; set; }
        public CharacterData Character { get; set; }
        public int Gold { get; set; }
		public int Crystal { get; set; }
	}
}
