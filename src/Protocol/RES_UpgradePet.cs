/*
 * Serializable reply to a pet upgrade with old and new pet IDs, an item ID and count, pet info,
 * and gold and crystal.
 */
using System;
namespace Protocol {
	[Serializable]
	public class RES_UpgradePet {
		public RES_UpgradePet() {
		}

		public int OldPetID { get; set; }
        public int NewPetID { get; set; }
        public int ItemID { get; set; }
        public int ItemCount { get; set; }
        public PetInfo InfoData { get; set; }
		public int Gold { get; set; }
		public int Crystal { get; set; }
	}
}
