/// <summary>
/// 클라이언트 스테이지 데이터
/// </summary>
public class ClientStageData
{
	/// <summary>
	/// Both references start null, so check them before reading either.
	/// </summary>
	public ClientStageData()
	{
		AttributeStage = null;
		ServerStageData = null;
	}

	/// <summary>
	/// XML 데이터
	/// </summary>
	public DBC_Attribute_Stage AttributeStage { get; set; }
	/// <summary>
	/// 서버 데이터
	/// </summary>
	public Protocol.StageData ServerStageData { get; set; }
}
