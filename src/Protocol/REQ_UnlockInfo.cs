using System;
namespace Protocol {
	/// <summary>
	/// 해금 정보
	/// </summary>
	[Serializable]
	[Command("unlock_info")]
	public class REQ_UnlockInfo: RequestBase {
        /// <summary>
        /// StageID is sent as zero when unset, and no validation happens in this type.
        /// </summary>
        public REQ_UnlockInfo() {
        }

        /// <summary>
        /// 해금 요청 스테이지 ID
        /// </summary>
        public int StageID { get; set; }
    }
}
