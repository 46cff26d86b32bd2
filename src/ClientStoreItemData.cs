/// <summary>
/// 클라이언트 상점 데이터
/// </summary>
public class ClientStoreItemData
{
	/// <summary>
	/// Index defaults to zero and AttributeStore to null until assigned.
	/// </summary>
	public ClientStoreItemData()
	{
	}

	/// <summary>
	/// 인덱스
	/// </summary>
	public int Index { get; set; }
	/// <summary>
	/// XML데이터
	/// </summary>
	public DBC_Store_List AttributeStore { get; set; }
}
