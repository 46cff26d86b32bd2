/*
 * Serializable holder with a ranking, rank, friend score and reward info lists, a Reward flag,
 * Grade, IsOpen and EndSecond.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Rank {
		public int ranking { get; set; }
		public List<RankInfo> RankList { get; set; }
		public List<ScoreData> FriendList { get; set; }
		public List<RankRewardInfo> rewardInfoList { get; set; }
		public bool Reward { get; set; }
		public int Grade { get; set; }
		public bool IsOpen { get; set; }
		public int EndSecond { get; set; }
	}
}
