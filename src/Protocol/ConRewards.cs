using System.Collections.Generic;
namespace Protocol {
	/// <summary>
	/// 보상용 누적 이벤트 정보
	/// </summary>
	public class ConRewards {
		/// <summary>
		/// 누적일 수
		/// </summary>
		public int dayCount{ get; set; }
		
		/// <summary>
		/// 아이템 수령여부
		/// </summary>
		public bool isDraw{ get; set; }
		
		/// <summary>
		/// 보상 아이템
		/// </summary>
		public List<SignRewardItem> rewards { get; set; }
	}
}
