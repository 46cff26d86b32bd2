using System;
namespace Protocol {
	[Serializable]
	[Command("treasureboxopen")]
	public class REQ_TreasureBoxOpen : RequestBase {
		/// <summary>
		/// boxId is cased differently from REQ_TreasureGet.BoxId, and name-based serializers treat
		/// them as distinct keys.
		/// </summary>
		public REQ_TreasureBoxOpen() {
		}

		/// <summary>
		/// 오픈할 보물상자 아이디
		/// </summary>
		public int boxId { get; set; }
	}
}
