/*
 * Serializable aggregate holding several kinds of data. It has delay and heart timer values and
 * four enable flags. It nests user, character, pet, weapon, artifact and option info objects. It
 * also holds stage and unlocked stage lists, treasure and activity lists, daily event and thanks
 * giving values, many bool switches and int counts, sign reward lists and ulong time values.
 * Nothing here checks that the lists and nested objects agree. Unset bools read false, ints and
 * ulongs read 0, and lists and objects read null.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Init {
		public int HeartSendDelay { get; set; }
		public int InviteDelay { get; set; }
		public int NextHeartSec { get; set; }
		public bool CouponEnable { get; set; }
		public bool GiftEnable { get; set; }
		public bool HeartEnable { get; set; }
		public bool InviteEnable { get; set; }
		public UserInfo UserInfoData { get; set; }
		public CharInfo CharInfoData { get; set; }
		public PetInfo PetInfoData { get; set; }
		public WeaponInfo WeaponInfoData { get; set; }
		public ArtifactInfo ArtifactInfoData { get; set; }
		public OptionInfo OptionInfoData { get; set; }
		public List<StageData> StageList { get; set; }
		public List<int> UnlockStageList { get; set; }
		public List<TreasureData> TreasureData { get; set; }
		public List<ActivityData> ActivityData { get; set; }
		public List<ActivitySumData> ActivitySumData { get; set; }
		/// <summary>
		/// global:: reaches the outer DailyEvent type, because here the bare name would resolve to
		/// this property.
		/// </summary>
		public global::DailyEvent.Type_DailyEvent DailyEvent { get; set; }
		public bool IsDoneDailyEvent { get; set; }
		public ulong ThankgivigEndTime { get; set; }
		public int ThanksGivingTotalCount { get; set; }
		public int Huoyue { get; set; }
		public bool Feature { get; set; }
		public bool Feature1 { get; set; }
		public bool Feature2 { get; set; }
		public bool Feature3 { get; set; }
		public bool Feature4 { get; set; }
		public bool wuqi { get; set; }
		public bool wujin { get; set; }
		public bool put { get; set; }
		public bool baowu { get; set; }
		public bool meiri { get; set; }
		public int Citie { get; set; }
		public int Shengming { get; set; }
		public int Zhangai { get; set; }
		public int Gongjijiacheng { get; set; }
		public int Jinengqianghua { get; set; }
		public int NextZhuzhandaoju { get; set; }
		public bool xinchuenlibao1 { get; set; }
		public bool xinchuenlibao2 { get; set; }
		public List<DayRewards> dayRewards { get; set; }
		public List<ConRewards> conRewards { get; set; }
		public bool lastDatebool { get; set; }
		public ulong lastDate { get; set; }
		public ulong ShouziyouxiTime { get; set; }
		public int signCount { get; set; }
	}
}
