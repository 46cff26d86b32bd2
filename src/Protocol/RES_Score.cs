/*
 * Serializable holder with one ScoreData list named Friends, the same shape as RES_Friend.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Score {
		public List<ScoreData> Friends { get; set; }
	}
}
