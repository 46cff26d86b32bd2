/*
 * Serializable holder with a character id, a ulong weapon uid and a WeaponDetail list.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_EquipNewWeapon {
		public int CharacterID { get; set; }
		public ulong WeaponUID { get; set; }
		public List<WeaponDetail> WeaponDetailList { get; set; }
	}
}
