/*
 * Serializable holder with an item id, gold, crystal and six item counts; RES_Finish carries the
 * same six ItemCount names. It has no logic.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_BuyStoreItem {
		public int ItemID { get; set; }
		public int Gold { get; set; }
		public int Crystal { get; set; }
		public int ItemCount_CallFriend { get; set; }
		public int ItemCount_HP { get; set; }
		public int ItemCount_FenceUp { get; set; }
		public int ItemCount_Special { get; set; }
		public int ItemCount_Magnetic { get; set; }
		public int ItemCount_Atk { get; set; }
	}
}
