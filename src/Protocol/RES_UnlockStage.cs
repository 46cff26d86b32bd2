using System;
namespace Protocol {
	[Serializable]
	public class
	RES_UnlockStage {
		/// <summary>
		/// UnlockOK defaults to false, so an unset result reads as a failure.
		/// </summary>
		public RES_UnlockStage () {
		}

        /// <summary>
        /// 해금 종류 검증 키 0: 크리스탈 1: 친구
        /// </summary>
        public int UnlockType { get; set; }

        public int StageID { get; set; }

        /// <summary>
        /// 해금 요청한 친구
        /// </summary>
        public string FriendID { get; set; }

        /// <summary>
        /// 해금 성공
        /// </summary>
        public bool UnlockOK { get; set; }

		/// <summary>
		/// Crystal and Gold default to zero when unset.
		/// </summary>
		public int Crystal { get; set; }
		public int Gold { get; set; }
	}
}
