/*
 * Serializable reply holding a list of store entry IDs as integers.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_StoreList {
		public RES_StoreList() {
		}
		
		public List<int> StoreList{get;set;}
	}
}
