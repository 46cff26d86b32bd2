using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_ActivityPage {
		/// <summary>
		/// The constructor creates neither list, so both stay null unless assigned.
		/// </summary>
		public RES_ActivityPage() {
		}
		
		/// <summary>
		/// 이벤트 데이터 List
		/// </summary>
		public List<ActivityData> Activities { get; set; }
		
		/// <summary>
		/// 이벤트 누적 데이터
		/// </summary>
		public List<ActivitySumData> ActivitiesSum { get; set; }
	}
}
