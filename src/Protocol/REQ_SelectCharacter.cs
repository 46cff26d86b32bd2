/*
 * Request for select_character sending the chosen character ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("select_character")]
	public class REQ_SelectCharacter : RequestBase {
		public int CharID { get; set; }
	}
}
