/*
 * Request for buy_crystal: OS, store ID and price, then receipt fields (signature, original JSON,
 * sandbox flag, receipt data), a friend ID and two NIAP JSON strings.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("buy_crystal")]
	public class REQ_BuyCrystal : RequestBase {
		public Type_OS OS { get; set; }
		public int StoreID { get; set; }
		public double Price { get; set; }
		public string Signature { get; set; }
		public string OriginalJson { get; set; }
		public bool IsSandBox { get; set; }
		public string ReceiptData { get; set; }
		public string FriendID { get; set; }
		public string NIAPResultJson { get; set; }
		public string NIAPExtraValueJson { get; set; }
	}
}
