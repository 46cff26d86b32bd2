/*
 * Request under command upgrade_accountability whose only field chooses which global ability type
 * to upgrade.
 */
using System;
namespace Protocol {
	[Serializable]
	[Command("upgrade_accountability")]
	public class REQ_UpgradeAccountAbillity : RequestBase
	{
		public REQ_UpgradeAccountAbillity()
		{
		}
		
		/// <summary>
		/// 어떤 능력치인지 체크
		/// </summary>
		public Type_GlobalAbility AbilityType { get; set; }
	}
}
