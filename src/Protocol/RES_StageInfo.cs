/*
 * Serializable reply holding a list of stage records and a list of unlock integers.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_StageInfo {
		public RES_StageInfo() {
		}

        public List<StageData> StageList { get; set; }

        public List<int> UnlockList { get; set; }
    }
}
