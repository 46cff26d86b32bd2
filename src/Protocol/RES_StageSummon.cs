/*
 * Summon data for one stage: each GameStageSummonItem holds a used flag, a gold amount and a
 * weapon ID, and RES_StageSummon lists these items for a single stage ID.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	/// <summary>
	/// 게임 스테이지 소환 아이템
	/// </summary>
	[Serializable]
	public class GameStageSummonItem {
		public GameStageSummonItem() {
		}
		
		public bool IsUsed{ get; set; }
		public int Gold{ get; set; }
		public int WeaponID{ get; set; }
	}

	public class RES_StageSummon {
		public RES_StageSummon() {
		}
		
		public int StageID { get; set; }
		public List<GameStageSummonItem> SummonItems { get; set; }
	}
}
