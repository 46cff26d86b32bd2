/*
 * Request for coupon carrying the coupon number as a string.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("coupon")]
	public class REQ_Coupon : RequestBase {
		public string CouponNum { get; set; }
	}
}
