/*
 * Serializable weapon record holding an ID, a count and a registration date.
 */
using System;
namespace Protocol {
	/// <summary>
	/// 무기 정보
	/// </summary>
	[Serializable]
	public class WeaponData {
		public int ID { get; set; }
		
		public int Count { get; set; }

		public DateTime RegDate { get; set; }
	}
}
