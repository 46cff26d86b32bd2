/*
 * Serializable holder of AddScore, AddGold, a stage completion flag, a GameFinishInfo, six item
 * counts, six rune colour counts, rune, artifact and weapon tickets, daily event state, two extra
 * drop lists, rank change info, a thanks giving total and reward items. It has no behaviour. Unset
 * ints stay 0, bools stay false and references stay null.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Finish {
		public int AddScore { get; set; }
		public int AddGold { get; set; }
		public bool IsStageComplete { get; set; }
		public GameFinishInfo GameLastFinishInfo { get; set; }
		public int ItemCount_CallFriend { get; set; }
		public int ItemCount_HP { get; set; }
		public int ItemCount_FenceUp { get; set; }
		public int ItemCount_Special { get; set; }
		public int ItemCount_Magnetic { get; set; }
		public int ItemCount_Atk { get; set; }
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
		/// <summary>
		/// global:: is needed because inside this class the bare name DailyEvent means this
		/// property, not the outer type.
		/// </summary>
		public global::DailyEvent.Type_DailyEvent DailyEvent { get; set; }
		public bool IsDoneDailyEvent { get; set; }
		/// <summary>
		/// This is a list of pairs rather than a dictionary, so repeated keys and their order are
		/// kept.
		/// </summary>
		public List<KeyValuePair<global::DailyEvent.Type_DailyEvent, int>> DailyEventList { get; set; }
		public List<int> extraDropType { get; set; }
		public List<int> extraDropId { get; set; }
		public HelloGhost.Core.Object.RankChangeInfo rankChangeInfo { get; set; }
		public int TotalThanksGivingCount { get; set; }
		public List<RewardItem> RewardItems { get; set; }
	}
}
