/*
 * Request for init with a profile string and a WeaponConvert flag.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("init")]
	public class REQ_Init : RequestBase {
		public string Profile { get; set; }
		public bool WeaponConvert { get; set; }
	}
}
