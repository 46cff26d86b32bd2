/// <summary>
/// 클라이언트 펫 데이터
/// </summary>
public class ClientPetData
{
	/// <summary>
	/// Starts with no pet attributes or server data, so null-check both before use.
	/// </summary>
	public ClientPetData()
	{
		bRefresh = false;
		Index = 0;
		AttributePet = null;
		ServerPetData = null;
	}

	/// <summary>
	/// 인덱스
	/// </summary>
	public int Index { get; set; }
	/// <summary>
	/// XML데이터
	/// </summary>
	public DBC_Attribute_Pet AttributePet { get; set; }
	/// <summary>
	/// 서버데이터
	/// </summary>
	public Protocol.PetData ServerPetData { get; set; }
	/// <summary>
	/// 갱신 여부
	/// </summary>
	public bool bRefresh { get; set; }
}
