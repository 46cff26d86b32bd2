/*
 * Request under command weapon_enchant that names a base weapon, an element weapon and a price
 * type.
 */
namespace Protocol {
	[Command("weapon_enchant")]
	public class REQ_WeaponEnchant : RequestBase {
		public REQ_WeaponEnchant() {
		}

        public int BaseWeaponID { get; set; }

        public int ElementWeaponID { get; set; }

        public int PowerUpPriceType { get; set; }
    }
}
