/*
 * Serializable pair of a HelloGhostID string and an integer score.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class ScoreData {
		public string HelloGhostID { get; set; }
		public int Score { get; set; }
	}
}
