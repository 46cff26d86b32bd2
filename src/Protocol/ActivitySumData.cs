namespace Protocol {
	/// <summary>
	/// These are the accumulated entries listed in RES_ActivityPage.ActivitiesSum.
	/// </summary>
	public class ActivitySumData {
		/// <summary>
		/// 활동 순서
		/// </summary>
		public int ActivityId { get; set; }
		
		/// <summary>
		/// 활동 점수
		/// </summary>
		public int ActivityPoint { get; set; }

		/// <summary>
		/// 수령 여부
		/// </summary>
		public bool HasGet { get; set; }
	}
}
