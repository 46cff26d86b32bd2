/*
 * Request under command start that names the character, pet, equipped artifact slots and stage to
 * begin with.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("start")]
	public class REQ_Start : RequestBase {
		public REQ_Start() {
		}
		
        public int CharacterID { get; set; }

		public int PetID { get; set; }

		/// <summary>
		/// The constructor leaves this null, so it stays null unless the sender sets it.
		/// </summary>
		public List<ArtifactSlotData> EquipArtifactList { get; set; }

		public int StageID { get; set; }
	}
}
