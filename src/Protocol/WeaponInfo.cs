using System;
namespace Protocol
{
	using System.Collections.Generic;
	
	/// <summary>
	/// 플레이어의 무기 정보
	/// </summary>
	[Serializable]
	public class WeaponInfo
	{
		public WeaponInfo()
		{
			// Both lists start empty rather than null, but the setters can still replace them.
			WeaponDetailList = new List<WeaponDetail>();
			WeaponDataList = new List<WeaponData>();
		}

		/// <summary>
		/// 무기 기본정보 리스트
		/// </summary>
		public virtual List<WeaponData> WeaponDataList { get; set; }

		/// <summary>
		/// 상세무기정보 리스트
		/// </summary>
		public virtual List<WeaponDetail> WeaponDetailList { get; set; }

		/// <summary>
		/// Converted defaults to false.
		/// </summary>
		public virtual bool Converted { get; set; }
	}
}
