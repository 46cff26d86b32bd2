using System;
using System.Collections.Generic;
namespace Protocol {
    [Serializable]
    public class RES_UnlockInfo {
        /// <summary>
        /// OKFriends and ReqFriends are separate lists, both null until assigned, and nothing
        /// prevents an ID appearing in both.
        /// </summary>
        public RES_UnlockInfo() {
        }

        /// <summary>
        /// 요청 스테이지 ID
        /// </summary>
        public int StageID { get; set; }

        /// <summary>
        /// 해금 친구 ID
        /// </summary>
        public List<string> OKFriends { get; set; }

        /// <summary>
        /// 해금 요청해야 할 친구
        /// </summary>
        public List<string> ReqFriends { get; set; }
    }
}
