/*
 * Serializable holder with a pet id, gold, crystal, a pet dictionary keyed by int and a RewardItem
 * list.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_BuyPet {
		public int PetID { get; set; }
		public int Gold { get; set; }
		public int Crystal { get; set; }
		public Dictionary<int, PetData> PetDataList { get; set; }
		public List<RewardItem> RewardItems { get; set; }
	}
}
