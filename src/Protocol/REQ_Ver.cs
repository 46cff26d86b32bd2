/*
 * Request under command ver that reports the client version, data version, OS information and
 * country as strings.
 */
using System;
namespace Protocol {
	[Serializable]
	[Command("ver")]
	public class REQ_Ver : RequestBase {
		public REQ_Ver() {
		}

        public string ClientVersion { get; set; }

        public string DataVersion { get; set; }
		
		public string OSInfo { get; set; }
		public string Country { get; set; }
	}
}
