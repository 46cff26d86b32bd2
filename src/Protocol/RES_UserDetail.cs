/*
 * Serializable reply with a user's ID, high score, character count and a crystal gift flag.
 */
using System;
namespace Protocol {
	[Serializable]
	public class RES_UserDetail {
		public RES_UserDetail() {
		}

		public string HelloGhostID { get; set; }

        public int HighScore { get; set; }

        public int CharacterCount { get; set; }
		
		/// <summary>
		/// 월요일 이벤트에 따른 수령크리스탈
		/// </summary>
        public bool GiftCrystal{ get; set; }
    }
}
