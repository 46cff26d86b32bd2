/*
 * Serializable base holding one string property, HHSD, marked with the Hash attribute.
 */
using System;

[Serializable]
public class RequestBase {
	[Hash]
	public string HHSD { get; set; }
}
