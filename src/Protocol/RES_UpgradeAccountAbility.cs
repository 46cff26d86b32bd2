using System;

namespace Protocol {
	/// <summary>
	/// 전역 능력치 상승용
	/// </summary>
	[Serializable]
	public class RES_UpgradeAccountAbillity
	{
		/// <summary>
		/// Every field defaults to zero or to the enum's zero value.
		/// </summary>
		public RES_UpgradeAccountAbillity()
		{
		}

		/// <summary>
		/// 상승용 능력치 타입
		/// </summary>
		public Type_GlobalAbility AbilityType { get; set; }

        /// <summary>
        /// 사용된 골드 갯수
        /// </summary>
        public int Gold { get; set; }

	    /// <summary>
	    /// 사용된 크리스탈 갯수
	    /// </summary>
	    public int Crystal { get; set; }

	    /// <summary>
	    /// 변경 되엇으면 변경된 데이터의 ID
	    /// <para>HP증가 : 몇퍼증가 증가</para>
	    /// </summary>
	    public int AbilityID { get; set; }

	    /// <summary>
	    /// AbilityID_1 through AbilityID_3 are independent ints that are zero when unset, and
	    /// nothing ties them to AbilityID.
	    /// </summary>
	    public int AbilityID_1 { get; set; }
	    
	    public int AbilityID_2 { get; set; }
	    
	    public int AbilityID_3 { get; set; }
	} 
}
