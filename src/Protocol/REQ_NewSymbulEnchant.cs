/*
 * A request sent under the symbol_enchant command, carrying a base weapon UID and a list of
 * element weapon UIDs.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Protocol
{
	[Command("symbol_enchant")]
	public class REQ_NewSymbulEnchant : RequestBase
	{
		public ulong BaseWeaponUID { get; set; }		
		public List<ulong> ElementWeaponUID { get; set; }
	}
}
