/*
 * Serializable holder with two strings, KakaoID and Token, both null until set.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Join {
		public string KakaoID { get; set; }
		public string Token { get; set; }
	}
}
