using System;
namespace Protocol {
	[Serializable]
	[Command("stagerank")]
	public class REQ_StageRank : RequestBase {
		/// <summary>
		/// StageID defaults to zero if the caller never sets it.
		/// </summary>
		public REQ_StageRank() {
		}

        /// <summary>
        /// 조회할 스테이지 ID
        /// </summary>
        public int StageID { get; set; }
    }
}
