/*
 * Serializable holder with one int, MCount, which defaults to 0.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_MCount {
		public int MCount { get; set; }
	}
}
