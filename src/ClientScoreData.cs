/// <summary>
/// 클라이언트 점수 데이터
/// </summary>
public class ClientScoreData
{
	/// <summary>
	/// KakaoID stays null and HighScore zero until a caller assigns them.
	/// </summary>
	public ClientScoreData()
	{
	}

	/// <summary>
	/// 카카오 아이디
	/// </summary>
	public string KakaoID { get; set; }
	/// <summary>
	/// 최고 점수
	/// </summary>
	public int HighScore { get; set; }
}
