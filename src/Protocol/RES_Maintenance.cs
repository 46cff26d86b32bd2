/*
 * Serializable holder with a DateTime MaintenanceTime and a string Message.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Maintenance {
		public DateTime MaintenanceTime { get; set; }
		public string Message { get; set; }
	}
}
