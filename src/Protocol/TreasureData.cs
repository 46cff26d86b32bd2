namespace Protocol {
/// <summary>
/// ReceiveId is a single string, not a list, even though it names several friends.
/// </summary>
public class TreasureData
{
		/// <summary>
		/// 보물상자 순서
		/// </summary>
    	public int TreasureID{get;set;}

		/// <summary>
		/// 보물상자 수령 친구들
		/// </summary>
    	public string ReceiveId{get;set;}
}
}
