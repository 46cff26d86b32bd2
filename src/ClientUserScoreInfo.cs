/// <summary>
/// 클라이언트 유저 점수 정보
/// </summary>
public class ClientUserScoreInfo
{
	/// <summary>
	/// 순위
	/// </summary>
	public int Index;
	/// <summary>
	/// 스코아
	/// </summary>
	public ClientScoreData score;
	/// <summary>
	/// 친구 
	/// </summary>
	public ClientFriendData friend;

	public ClientUserScoreInfo()
	{
	}
	
	/// <summary>
	/// 아이디
	/// </summary>
	public string GetKakaoID()
	{
		// Throws if friend is unset.
		return friend.FriendID;
	}
	
	/// <summary>
	/// 플레이어의 점수인지 아닌지
	/// </summary>
	public bool IsPlayer()
	{
		// Ordinal, case-sensitive match; two null IDs also count as equal.
		return GetKakaoID() == Global.PlayerInfo.UserID;
	}
}
