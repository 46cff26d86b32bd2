/*
 * Serializable holder with RankPos, GroupGrade and a SignRewardItem reward list.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_RankReward {
		public int RankPos { get; set; }
		public int GroupGrade { get; set; }
		public List<SignRewardItem> reward { get; set; }
	}
}
