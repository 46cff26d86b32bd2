/*
 * Equipped pet ID plus pet records by int key; the dictionary starts empty, not null.
 */
using System;
using System.Collections.Generic;
using Protocol;

[Serializable]
public class PetInfo {
	public PetInfo() {
		PetDataList = new Dictionary<int, PetData>();
	}

	public int EquipPetID { get; set; }
	public Dictionary<int, PetData> PetDataList { get; set; }
}
