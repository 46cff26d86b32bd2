/*
 * Serializable reply with the heart count and timer, the daily event type and its done flag.
 */
using System;
namespace Protocol {
	[Serializable]
	public class RES_Tick {
		public RES_Tick() {
		}

		public int Heart { get; set; }

		public int NextHeartSec { get; set; }

		public Type_DailyEvent DailyEvent { get; set; }

		public bool IsDoneDailyEvent { get; set; }
	}
}
