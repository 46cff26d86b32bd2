/*
 * Serializable reply to a character upgrade with old and new character IDs, an item ID and count,
 * character info, artifact slots, a reward artifact, and gold and crystal.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_UpgradeCharacter {
		public RES_UpgradeCharacter() {
		}

		public int OldCharID { get; set; }
        public int NewCharID { get; set; }
        public int ItemID { get; set; }
        public int ItemCount { get; set; }
        public CharInfo InfoData { get; set; }

		public List<ArtifactSlotData> SlotList { get; set; }
		
		/// <summary>
		/// 보상 아티펙트용 데이터
		/// </summary>
		public ArtifactData RewardArtifact { get; set; }

		public int Gold { get; set; }
		public int Crystal { get; set; }
	}
}
