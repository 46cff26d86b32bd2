/*
 * Serializable reply to a start request with a token, the character and pet IDs, currencies, item
 * stock and use counts.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Start {
		public RES_Start() {
		}

		public string Token { get; set; }

		/// <summary>
		/// Gets or sets 캐릭터 ID
		/// </summary>
        public int CharacterID { get; set; }

		public int PetID { get; set; }

		public int Crystal { get; set; }

		public int Heart { get; set; }
		public int Gold { get; set; }

		/// <summary>
		/// Holds stock counts for each consumable item kind, with one property per kind.
		/// </summary>
		public int ItemCount_CallFriend { get; set; }
		public int ItemCount_HP { get; set; }
		public int ItemCount_FenceUp { get; set; }
		public int ItemCount_Special { get; set; }
 		public int ItemCount_Magnetic { get; set; }
		public int ItemCount_Flare { get; set; }
		public int ItemCount_Atk { get; set; }

		public int NextHeartSec { get; set; }

		public bool IsGoldCastle { get; set; }

		public string HashCode { get; set; }
		/// <summary>
		/// These Use_ values are separate from the ItemCount_ stock counts, and Use_Heart has no
		/// matching ItemCount_ property.
		/// </summary>
		public int Use_Heart { get; set; }
		public int Use_FenceUp { get; set; }
		public int Use_HP { get; set; }
		public int Use_Magnetic { get; set; }
		public int Use_Special { get; set; }
		public int Use_Atk { get; set; }
		
        /// <summary>
        /// The constructor does not set this integer list, so it is null unless filled in.
        /// </summary>
        public List<int> relayList { get; set; }
    }
}
