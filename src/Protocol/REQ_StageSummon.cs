/*
 * Two requests, stage_summonitem and stage_summon, each carrying only the stage ID it applies to.
 */
namespace Protocol {
	[Command("stage_summonitem")]
	public class REQ_StageSummonItem : RequestBase {
		public REQ_StageSummonItem() {
		}
		
		public int StageID { get; set; }
	}

	[Command("stage_summon")]
	public class REQ_StageSummon : RequestBase {
		public REQ_StageSummon() {
		}
		
		public int StageID { get; set; }
	}
}
