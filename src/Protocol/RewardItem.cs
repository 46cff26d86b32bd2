using System;
using System.Collections.Generic;
namespace Protocol {
    /// <summary>
    /// 보상 아이템
    /// </summary>
    [Serializable]
    public class RewardItem {
        /// <summary>
        /// 크리스탈 보상
        /// </summary>
        public int RewardCrystal { get; set; }

        /// <summary>
        /// 골드 보상
        /// </summary>
        public int RewardGold { get; set; }

        /// <summary>
        /// 아이템 보상 ID (복합 int형)
        /// </summary>
        public int RewardItemId { get; set; }

        /// <summary>
        /// 아이템 보상 개수
        /// </summary>
        public int RewardItemCount { get; set; }

        /// <summary>
        /// 보상 아이템 유형
        /// </summary>
        public ItemRewardType RewardType { get; set; }

		/// <summary>
		/// 보상 캐릭ID
		/// </summary>
		public int RewardCharacterId { get; set; }
        /// <summary>
        /// RewardCharacterData can be null even when RewardCharacterId is set, since nothing ties
        /// the two together.
        /// </summary>
        public CharacterData RewardCharacterData { get; set; }
		

		/// <summary>
		/// 보상 무기기본정보
		/// </summary>
		public WeaponData RewardWeaponData { get; set; }
		/// <summary>
		/// A RewardWeaponDetail can only be constructed with a registration date.
		/// </summary>
		public WeaponDetail RewardWeaponDetail{get;set;}


		/// <summary>
		/// 보상 아티펙트용 데이터
		/// </summary>
		public ArtifactData RewardArtifactData { get; set; }

		/// <summary>
		/// This property has the same name as its element type, so qualify the type where it is
		/// ambiguous.
		/// </summary>
		public List<ArtifactSlotData> ArtifactSlotData { get; set; }
	}
}
