/*
 * Request for select_pet sending the chosen pet ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("select_pet")]
	public class REQ_SelectPet : RequestBase {
		public int PetID { get; set; }
	}
}
