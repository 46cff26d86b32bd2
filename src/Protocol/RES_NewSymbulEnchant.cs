/*
 * Holds a symbol enchant response: the resulting weapon, element weapon UIDs, weapon details and a
 * gold amount.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Protocol
{
	public class RES_NewSymbulEnchant
	{
		public ArtifactData			ResultWeapon { get; set; }
		public List< ulong >		ElementWeaponUID{ get; set; }
		public List< ArtifactData >	WeaponDetailList{ get; set; }
		public int					Gold { get; set; }
	}
}
