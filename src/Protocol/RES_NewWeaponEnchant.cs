/*
 * Serializable holder with the resulting WeaponDetail, a WeaponDetail list and a gold count.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_NewWeaponEnchant {
		public WeaponDetail ResultWeapon { get; set; }
		public List<WeaponDetail> WeaponDetailList { get; set; }
		public int Gold { get; set; }
	}
}
