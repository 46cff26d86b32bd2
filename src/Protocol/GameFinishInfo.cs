/*
 * End-of-game totals: heart, gold and crystal counts plus the high score and its character.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class GameFinishInfo {
		public int Heart { get; set; }
		public int Gold { get; set; }
		public int Crystal { get; set; }
		public int HighScore { get; set; }
		public int HighScoreCharacter { get; set; }
	}
}
