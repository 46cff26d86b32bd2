/*
 * Request for rank_reward; it has no fields of its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("rank_reward")]
	public class REQ_RankReward : RequestBase {
	}
}
