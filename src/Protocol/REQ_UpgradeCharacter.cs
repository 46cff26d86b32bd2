/*
 * Request under command upgrade_character that gives the character ID and an upgrade type number.
 */
using System;
namespace Protocol {
	[Serializable]
	[Command("upgrade_character")]
	public class REQ_UpgradeCharacter : RequestBase {
		public REQ_UpgradeCharacter() {
		}

        public int CharID { get; set; }

        public int UpgradeType { get; set; }
    }
}
