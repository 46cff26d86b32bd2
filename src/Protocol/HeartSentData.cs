/*
 * Serializable record pairing a user ID with the time a heart was sent.
 */
using System;

namespace Protocol {
	[Serializable]
	public class HeartSentInfo {
        public HeartSentInfo() {
        }

        public string UserID { get; set; }

        public DateTime SentTime { get; set; }
    }
}
