using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_StageRank {
		/// <summary>
		/// Scores is null, not empty, until it is assigned.
		/// </summary>
		public RES_StageRank() {
		}

        /// <summary>
        /// 채진 플레이어 리스트
        /// </summary>
        public List<ScoreData> Scores { get; set; }
    }
}
