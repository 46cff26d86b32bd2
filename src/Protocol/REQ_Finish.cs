/*
 * Request for finish reporting one play: stage, character, score, gold, flare uses, completion,
 * ticket use, friend called, kills, boss kills, play time and a ThanksGivingCount.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("finish")]
	public class REQ_Finish : RequestBase {
		public int StageID { get; set; }
		public int PlayCharacter { get; set; }
		public int PlayScore { get; set; }
		public int PlayGold { get; set; }
		public int UseCountItemFlare { get; set; }
		public bool IsStageComplete { get; set; }
		/// <summary>
		/// Rune results go as six separate counts: red, green, blue, purple, grey and gold.
		/// </summary>
		public int RedRune { get; set; }
		public int GreenRune { get; set; }
		public int BlueRune { get; set; }
		public int PurpleRune { get; set; }
		public int GreyRune { get; set; }
		public int GoldRune { get; set; }
		public bool UseItemTicket { get; set; }
		public string CallFriendID { get; set; }
		public int KillCount { get; set; }
		public int BossKillCount { get; set; }
		public int PlayTime { get; set; }
		public int ThanksGivingCount { get; set; }
	}
}
