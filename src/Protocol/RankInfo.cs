/*
 * Serializable ranking entry with a nickname, a profile string, a character image number, a score,
 * a week number, a time and a ranking position.
 */
using System;
namespace Protocol {
    /// <summary>
    /// 랭킹 정보
    /// </summary>
    [Serializable]
    public class RankInfo {
        public RankInfo() {
        }

        /// <summary>
        /// 닉네임
        /// </summary>
        public string NickName { get; set; }

        public string Profile { get; set; }

        public int CharImg { get; set; }

        /// <summary>
        /// 점수
        /// </summary>
        public int Score { get; set; }

        public int Week { get; set; }

        public DateTime time { get; set; }

        public int ranking { get; set; }
    }
}
