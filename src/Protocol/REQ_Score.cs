/*
 * Request for score with a single All flag.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("score")]
	public class REQ_Score : RequestBase {
		public bool All { get; set; }
	}
}
