using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class ArtifactInfo {
		/// <summary>
		/// Both lists start empty rather than null, but the setters can still assign null.
		/// </summary>
		public ArtifactInfo() {
			SlotList = new List<ArtifactSlotData>();
			ArtifactDataList = new List<ArtifactData>();
		}
		
		/// <summary>
		/// 장착슬롯정보
		/// </summary>
		public virtual List<ArtifactSlotData> SlotList { get; set; }
		
		
		/// <summary>
		/// 가지고 있는 아티펙트 정보
		/// </summary>
		public virtual List<ArtifactData> ArtifactDataList { get; set; }
	}
}
