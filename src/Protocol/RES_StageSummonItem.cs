/*
 * Serializable reply carrying one weapon record, its detail, and gold and crystal totals.
 */
using System;
namespace Protocol {
	[Serializable]
	public class RES_StageSummonItem
	{
		public RES_StageSummonItem()
		{
		}
		
        public WeaponData Weapon { get; set; }

        public WeaponDetail WeaponDetail { get; set; }
		
		public int TotalGold { get; set; }
		public int TotalCrystal { get; set; }
	}
}
