/// <summary>
/// 클라이언트 무기 데이터
/// </summary>
public class ClientWeaponData
{
	/// <summary>
	/// Index keeps its default zero; both references start null and need null checks.
	/// </summary>
	public ClientWeaponData()
	{
		AttributeWeapon = null;
		ServerWeaponDetail = null;
		bNewWeapon = false;
	}

	/// <summary>
	/// 인덱스
	/// </summary>
	public int Index { get; set; }
	/// <summary>
	/// 새로운 무기 여부
	/// </summary>
	public bool bNewWeapon { get; set; }
	/// <summary>
	/// XML 데이터
	/// </summary>
	public DBC_Attribute_Weapon AttributeWeapon { get; set; }
	/// <summary>
	/// 서버 데이터
	/// </summary>
	public Protocol.WeaponDetail ServerWeaponDetail { get; set; }
}
