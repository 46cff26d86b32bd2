/*
 * Serializable pair of player option switches: heart receiving and push alarms.
 */
using System;

[Serializable]
public class OptionInfo {
	public bool ReceiveHeart { get; set; }
	public bool PushAlarm { get; set; }
}
