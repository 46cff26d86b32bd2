using System;
namespace Protocol {
	[Serializable]
	[Command("treasureget")]
	public class REQ_TreasureGet : RequestBase {
		/// <summary>
		/// Star and BoxId default to zero, and nothing here bounds their range.
		/// </summary>
		public REQ_TreasureGet() {
		}

		/// <summary>
		/// 누적 보상 순서
		/// </summary>
		public int BoxId { get; set; }
		
		/// <summary>
		/// 모은 별
		/// </summary>
		public int Star { get; set; }

	}
}
