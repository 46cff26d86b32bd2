/*
 * Serializable reward entry with an item ID, an item count and the daily event it belongs to.
 */
using System;
namespace Protocol {
    [Serializable]
    public class RewardData {
        public RewardData() {
        }

        public int ItemID { get; set; }

        public int ItemCount { get; set; }

        public Type_DailyEvent DailyEvent { get; set; }
    }
}
