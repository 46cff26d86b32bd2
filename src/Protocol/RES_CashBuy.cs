/*
 * Serializable holder with goods, crystal, gold and heart counts, plus nested character and pet
 * purchase results.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_CashBuy {
		public int goods { get; set; }
		public int Crystal { get; set; }
		public int Gold { get; set; }
		public int Heart { get; set; }
		public RES_BuyCharacter res_char { get; set; }
		public RES_BuyPet res_pet { get; set; }
	}
}
