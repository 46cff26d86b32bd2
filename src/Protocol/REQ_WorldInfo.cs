/*
 * Request under command worldinfo that asks for one world by its ID.
 */
using System;
namespace Protocol {
	[Serializable]
	[Command("worldinfo")]
	public class REQ_WorldInfo : RequestBase {
		public REQ_WorldInfo() {
		}

        public int WorldID { get; set; }
    }
}
