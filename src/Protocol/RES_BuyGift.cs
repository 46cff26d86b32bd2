/*
 * Serializable holder that nests a RES_BuyCharacter, a RES_BuyPet and a SignRewardItem list.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_BuyGift {
		public RES_BuyCharacter res_char { get; set; }
		public RES_BuyPet res_pet { get; set; }
		public List<SignRewardItem> reward { get; set; }
	}
}
