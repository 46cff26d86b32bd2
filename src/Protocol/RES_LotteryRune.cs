/*
 * Serializable holder with crystal, gold and rune ticket counts, plus two sets of six rune colour
 * counts; the second set is prefixed Lottery. The properties run red, green, blue, purple, grey,
 * gold, unlike SceneLobby.ServerLotteryRune, whose parameters start with blue.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_LotteryRune {
		public int Crystal { get; set; }
		public int Gold { get; set; }
		public int RuneTicket { get; set; }
		public int RedRune { get; set; }
		public int GreenRune { get; set; }
		public int BlueRune { get; set; }
		public int PurpleRune { get; set; }
		public int GreyRune { get; set; }
		public int GoldRune { get; set; }
		public int LotteryRedRune { get; set; }
		public int LotteryGreenRune { get; set; }
		public int LotteryBlueRune { get; set; }
		public int LotteryPurpleRune { get; set; }
		public int LotteryGreyRune { get; set; }
		public int LotteryGoldRune { get; set; }
	}
}
