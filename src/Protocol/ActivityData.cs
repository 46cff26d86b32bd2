namespace Protocol {
	/// <summary>
	/// FinishCount and HasGet are set separately; nothing here keeps them consistent.
	/// </summary>
	public class ActivityData {
		/// <summary>
		/// 이벤트 ID
		/// </summary>		
		public int ActivityID { get; set; }
		
		/// <summary>
		/// 수령 횟수
		/// </summary>
		public int FinishCount { get; set; }
		
		/// <summary>
		/// 이벤트 진행매의 수령이력(모든 보상 수령을 했으면 true)
		/// </summary>
		public bool HasGet { get; set; }
	}
}
