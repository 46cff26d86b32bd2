/*
 * Request under command upgrade_pet that gives the pet ID and an upgrade type number.
 */
using System;
namespace Protocol {
	[Serializable]
	[Command("upgrade_pet")]
	public class REQ_UpgradePet : RequestBase {
		public REQ_UpgradePet() {
		}

        public int PetID { get; set; }

        public int UpgradeType { get; set; }
    }
}
