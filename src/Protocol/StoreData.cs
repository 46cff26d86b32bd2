using System;
namespace Protocol {
	/// <summary>
	/// 한정판매 아이템 정보
	/// </summary>
	[Serializable]
	public class LimitStoreItem {
		public LimitStoreItem() {
		}
		public int StoreListId { get; set; }
		/// <summary>
		/// RegDate defaults to DateTime.MinValue if never assigned.
		/// </summary>
		public DateTime RegDate { get; set; }
	}
}
