using System.Collections.Generic;

/// <summary>
/// 친구페이지 정보
/// </summary>
public class FriendPageInfo
{
	public FriendPageInfo()
	{
		// Starts empty, so callers can add entries without a null check.
		FriendDataList = new List<string>();
	}
	/// <summary>
	/// 페이지 인덱스
	/// </summary>
	public int PageIndex { get; set; }
	/// <summary>
	/// 친구리스트
	/// </summary>
	public List<string> FriendDataList { get; set; }
}
