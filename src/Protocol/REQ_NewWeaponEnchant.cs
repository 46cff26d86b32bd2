/*
 * Request for newweapon_enchant: one base weapon UID and a list of element weapon UIDs.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("newweapon_enchant")]
	public class REQ_NewWeaponEnchant : RequestBase {
		public ulong BaseWeaponUID { get; set; }
		public List<ulong> ElementWeaponUID { get; set; }
	}
}
