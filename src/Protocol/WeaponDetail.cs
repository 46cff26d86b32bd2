using System;
using System.Collections.Generic;
namespace Protocol {
	/// <summary>
	/// 무기정보 (검만 갖잔 갯수 >> 다음 무기 정보 넣음, List)
	/// </summary>
	[Serializable]
	public class WeaponDetail {
		/// <summary>
		/// There is no parameterless constructor, so every instance needs a registration date.
		/// </summary>
		public WeaponDetail(DateTime regDate) {
			RegDate = regDate;
		}
		
		public ulong UID { get; set; }
		
		public int ID { get; set; }
		
		public int Point { get; set; }
		
		public DateTime RegDate { get; set; }
	}
}
