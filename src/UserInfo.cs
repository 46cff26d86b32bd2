/*
 * Holds one player's account state as flat properties: currencies, consumable item counts, rune
 * and ticket stocks, the high-score record and the check-in state. The class is marked
 * [Serializable].
 */
using System;
using System.Collections.Generic;

[Serializable]
public class UserInfo {
	public string ID { get; set; }
	public string NickName { get; set; }
	public bool IsLeave { get; set; }
	public int Crystal { get; set; }
	public int Gold { get; set; }
	public int Heart { get; set; }
	public int OopsPoint { get; set; }
	public int ItemCount_CallFriend { get; set; }
	public int ItemCount_HP { get; set; }
	public int ItemCount_FenceUp { get; set; }
	public int ItemCount_Special { get; set; }
	public int ItemCount_Magnetic { get; set; }
	public int ItemCount_Flare { get; set; }
	public int ItemCount_Atk { get; set; }
	public int HighScoreCharacter { get; set; }
	public DateTime HighScoreDate { get; set; }
	public int TotalPayment { get; set; }
	public bool CheckInDone { get; set; }
	public int CheckInKeep { get; set; }
	public int RedRune { get; set; }
	public int GreenRune { get; set; }
	public int BlueRune { get; set; }
	public int PurpleRune { get; set; }
	public int GreyRune { get; set; }
	public int GoldRune { get; set; }
	public int RuneTicket { get; set; }
	public int NormalArtifactTicket { get; set; }
	public int RareArtifactTicket { get; set; }
	public int NormalWeaponTicket { get; set; }
	public int RareWeaponTicket { get; set; }
	public int FriendCallStack { get; set; }
	public bool IsRewardReview { get; set; }
	/// <summary>
	/// No initializer sets relayList, so it is null until something assigns it.
	/// </summary>
	public List<int> relayList { get; set; }
	public int relayNum { get; set; }
}
