/*
 * Serializable error payload pairing a numeric code with a message.
 */
using System;

[Serializable]
public class HelloGhostError {
	public int ErrorCode { get; set; }
	public string ErrorMsg { get; set; }
}
