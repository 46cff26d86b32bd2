/*
 * Serializable stage record with a stage ID, a character number and a score.
 */
using System;
namespace Protocol {
	/// <summary>
	/// 스테이지 정보
	/// </summary>
	[Serializable]
	public class StageData {
		public int StageID { get; set; }

		public int Character { get; set; }

		public int Score { get; set; }
	}
}
