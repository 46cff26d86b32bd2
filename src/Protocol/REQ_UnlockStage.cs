using System;
namespace Protocol {
	[Serializable]
	[Command("unlock_stage")]
	public class REQ_UnlockStage : RequestBase {
		/// <summary>
		/// RES_UnlockStage carries the same UnlockType, StageID and FriendID fields, so keep their
		/// meanings aligned.
		/// </summary>
		public REQ_UnlockStage () {
		}

        /// <summary>
        /// 해금 종류 검증 키 0: 크리스탈 1: 친구
        /// </summary>
        public int UnlockType { get; set; }

        /// <summary>
        /// 해금 요쳥 스테이지
        /// </summary>
        public int StageID { get; set; }

        /// <summary>
        /// 해금 요청 친구 ID (여러개 넣으면 체크를 못함!!!)
        /// </summary>
        public string FriendID { get; set; }
    }
}
