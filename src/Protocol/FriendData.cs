using System;
namespace Protocol {
	/// <summary>
	/// 친구초대 정보 - 초대 보냄
	/// </summary>
	[Serializable]
	public class InvitedInfo {
		public InvitedInfo() {
			
		}
		
		public string UserID { get; set; }
		
		/// <summary>
		/// InvitedDate is DateTime.MinValue when never assigned.
		/// </summary>
		public DateTime InvitedDate { get; set; }
	}
}
