namespace Protocol {
	/// <summary>
	/// RewardType uses Type_Item here, while RewardItem uses ItemRewardType.
	/// </summary>
	public class SignRewardItem {
		/// <summary>
		/// 보상 아이템 ID (복합 int형)
		/// </summary>
		public int RewardItemId { get; set; }
		
		/// <summary>
		/// 아이템 보상 개수
		/// </summary>
		public int RewardItemCount { get; set; }
		
		/// <summary>
		/// 보상 아이템 유형
		/// </summary>
		public Type_Item RewardType { get; set; }
	}
}
