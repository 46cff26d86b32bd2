/*
 * Serializable holder with gold, crystal and two weapon ticket counts, plus two WeaponDetail
 * lists: one named for lottery results and one for all weapons.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_BuyNewWeapon {
		public int Gold { get; set; }
		public int Crystal { get; set; }
		public int NormalWeaponTicket { get; set; }
		public int RareWeaponTicket { get; set; }
		public List<WeaponDetail> LotteryWeaponDetailList { get; set; }
		public List<WeaponDetail> AllWeaponDeatilList { get; set; }
	}
}
