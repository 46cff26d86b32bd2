/*
 * Serializable reply for one world ID, whose info is a list of string-keyed integer pairs.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_WorldInfo {
		public RES_WorldInfo() {
		}

        public int WorldID { get; set; }

        /// <summary>
        /// 1 : 스테이지, 2 : 펫, 3 : 무기
        /// </summary>
        public List<KeyValuePair<string, int>> WorldInfo { get; set; }
    }
}
