/*
 * Reply holding two crystal counts, AddCrystal and Crystal.
 */
namespace Protocol {
	public class RES_ShockReward {
		public RES_ShockReward()
		{
		}
		
		public int AddCrystal{get;set;}
		public int Crystal{get;set;}
	}
}
