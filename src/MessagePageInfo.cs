using System.Collections.Generic;

/// <summary>
/// 메세지 페이지 정보
/// </summary>
public class MessagePageInfo
{
	public MessagePageInfo()
	{
		// Starts empty so Add works immediately; PageIndex defaults to zero.
		MessageDataList = new List<string>();
	}
	/// <summary>
	/// 페이지 인덱스
	/// </summary>
	public int PageIndex { get; set; }
	/// <summary>
	/// 메세지리스트
	/// </summary>
	public List<string> MessageDataList { get; set; }
}
