/*
 * Serializable holder with DayRewards and ConRewards lists, signCount, day, and an Items
 * dictionary from int to string.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_DailySign {
		public List<DayRewards> dayRewards { get; set; }
		public List<ConRewards> conRewards { get; set; }
		public int signCount { get; set; }
		public int day { get; set; }
		public Dictionary<int, string> Items { get; set; }
	}
}
