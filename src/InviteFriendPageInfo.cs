using System.Collections.Generic;

/// <summary>
/// 초대 페이지 정보
/// </summary>
public class InviteFriendPageInfo
{
	public InviteFriendPageInfo()
	{
		// The list starts empty; PageIndex starts at zero until assigned.
		InviteFriendDataList = new List<string>();
	}
	/// <summary>
	/// 페이지 인덱스
	/// </summary>
	public int PageIndex { get; set; }
	/// <summary>
	/// 초대 친구리스트
	/// </summary>
	public List<string> InviteFriendDataList { get; set; }
}
