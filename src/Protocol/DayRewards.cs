using System.Collections.Generic;
namespace Protocol {
	/// <summary>
	/// 보상용 1일 이벤트 정보
	/// </summary>
	public class DayRewards {
		/// <summary>
		/// 1일이벤트 번호
		/// </summary>
		public int day { get; set; }
		
		/// <summary>
		/// 아이템 수령여부
		/// </summary>
		public bool isDraw{ get; set; }
		
		/// <summary>
		/// 1일별 보상아이템
		/// </summary>
		public List<SignRewardItem> rewards { get; set; }
	}
}
