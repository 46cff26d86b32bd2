using System;
namespace Protocol {
	/// <summary>
	/// 스테이지 제한 (5개까지만 패킷을 보내서 잠금 기능을 동작 시킴)
	/// </summary>
	[Serializable]
	[Command("stageinfo")]
	public class REQ_StageInfo : RequestBase {
		/// <summary>
		/// It carries no fields, so any stage limit is not expressed in this request.
		/// </summary>
		public REQ_StageInfo() {
		}
	}
}
