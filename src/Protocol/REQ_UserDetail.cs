using System;
namespace Protocol {
	[Serializable]
	[Command("detail")]
	public class REQ_UserDetail : RequestBase {
		/// <summary>
		/// HelloGhostID is a string and is sent as null when not assigned.
		/// </summary>
		public REQ_UserDetail() {
		}

        /// <summary>
        /// 세부 정보를 요청할 친구 ID
        /// </summary>
        public string HelloGhostID { get; set; }
	}
}
