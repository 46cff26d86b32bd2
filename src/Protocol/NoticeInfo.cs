/*
 * Serializable notice record with an ID, start and end times, type, show and target enums, and
 * message text.
 */
using System;
namespace Protocol {
	[Serializable]
	public class NoticeInfo {
        public NoticeInfo() {
        }

        public string ID { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public Type_Notice Type { get; set; }

		public Type_NoticeShow Show{ get; set; }

        public Type_NoticeTarget Target { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Builds one line from all seven properties in declaration order, with the dates formatted
        /// in the current culture.
        /// </summary>
        public override string ToString() {
            return String.Format("ID:{0} Start:{1} End:{2} Type:{3} Show:{4} Target:{5} Message{6}", ID, StartTime, EndTime, Type, Show, Target, Message);
        }
    }
}
