/*
 * Request with no fields, sent under the command name treasureboxstates.
 */
using System;
namespace Protocol {
	[Serializable]
	[Command("treasureboxstates")]
	public class REQ_TreasureBox : RequestBase {
		public REQ_TreasureBox() {
		}
	}
}
