using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_TreasureBox {
		/// <summary>
		/// This is the same list shape as RES_TreasureBoxOpen, and it is null until assigned.
		/// </summary>
		public RES_TreasureBox() {
		}
		
		/// <summary>
		/// 누적 보물상자 상태 리스트
		/// </summary>
		public List<int> TreasureBoxState { get; set; }
	}
}
