/*
 * Request for charge_power; it has no fields of its own.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	[Command("charge_power")]
	public class REQ_ChargePower : RequestBase {
	}
}
