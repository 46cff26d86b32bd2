/*
 * Request for buy_newweapon: the weapon type and a lottery price ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("buy_newweapon")]
	public class REQ_BuyNewWeapon : RequestBase {
		public Type_WeaponType WeaponType { get; set; }
		public int LotteryPriceID { get; set; }
	}
}
