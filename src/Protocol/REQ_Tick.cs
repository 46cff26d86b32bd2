/*
 * Request with no fields, sent under the command name tick.
 */
using System;
namespace Protocol {
	[Serializable]
	[Command("tick")]
	public class REQ_Tick : RequestBase {
		public REQ_Tick() {
		}
	}
}
