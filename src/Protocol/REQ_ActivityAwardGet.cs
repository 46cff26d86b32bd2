using System;
namespace Protocol {
	[Serializable]
	[Command("activityawardget")]
	public class REQ_ActivityAwardGet : RequestBase
	{
		/// <summary>
		/// ActivityId is read according to Type, so the two should be sent together.
		/// </summary>
		public REQ_ActivityAwardGet()
		{
		}

		/// <summary>
		/// 진행도 / 누적 구분
		/// </summary>
		public int Type{ get; set; }
		
		/// <summary>
		/// 획득 진행도/번호
		/// </summary>
		public int ActivityId{ get; set; }
	}
}
