namespace Protocol {
	// 메일 종류 (MessageData.MsgType)
	public enum Type_Message {
		/// <summary>
		/// MsgType stores these numbers, so keep the explicit values when you add members.
		/// </summary>
		System_KakaoInvite = 3, Notice = 300
	}
}
