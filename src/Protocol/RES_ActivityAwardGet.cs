using System;
using System.Collections.Generic;
namespace Protocol {
	/// <summary>
	/// Items maps an item ID to a count stored as a string, so parse it before arithmetic.
	/// </summary>
	[Serializable]
	public class RES_ActivityAwardGet {
		public RES_ActivityAwardGet() {
		}

		public bool success { get; set; }
		
		/// <summary>
		/// KeyValue 아이템 ID 아이템 Count
		/// </summary>
		public Dictionary<int, string> Items { get; set; }
	}
}
