/*
 * Request for newweapon_equip: the character ID and the ulong weapon UID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("newweapon_equip")]
	public class REQ_EquipNewWeapon : RequestBase {
		public int CharacterID { get; set; }
		public ulong WeaponUID { get; set; }
	}
}
