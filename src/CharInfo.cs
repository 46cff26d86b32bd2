/*
 * Serializable record of the equipped character ID and of character data keyed by integer ID.
 */
using System;
using System.Collections.Generic;
using Protocol;

[Serializable]
public class CharInfo {
	public CharInfo() {
		CharDataList = new Dictionary<int, CharacterData>();
	}

	public int EquipCharacterID { get; set; }
	public Dictionary<int, CharacterData> CharDataList { get; set; }
}
