/*
 * Serializable holder with two ints, CheckInResult and CheckInKeep, both 0 by default.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_CheckIn {
		public int CheckInResult { get; set; }
		public int CheckInKeep { get; set; }
	}
}
