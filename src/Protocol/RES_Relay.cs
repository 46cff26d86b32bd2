/*
 * Serializable holder with a single crystal count, defaulting to 0.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Relay {
		public int Crystal { get; set; }
	}
}
