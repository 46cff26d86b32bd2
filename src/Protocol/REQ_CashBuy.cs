/*
 * Request for cash_buy with integer buytype and buyID codes.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("cash_buy")]
	public class REQ_CashBuy : RequestBase {
		public int buytype { get; set; }
		public int buyID { get; set; }
	}
}
