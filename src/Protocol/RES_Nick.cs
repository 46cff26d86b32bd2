/*
 * Serializable holder with a single NickName string, null until set.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Nick {
		public string NickName { get; set; }
	}
}
