/*
 * Serializable reply with client, data and server version strings, a patch URL and the notice
 * list.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Ver {
		public RES_Ver() {
		}

		public string ClientVersion { get; set; }

        public string DataVersion { get; set; }

        public string ServerVersion { get; set; }

        public string PatchUrl { get; set; }

        public List<NoticeInfo> Notices { get; set; }
    }
}
