/*
 * Serializable type with no members, so an instance holds no data.
 */
using System;
using System.Collections.Generic;
namespace Protocol {
	[Serializable]
	public class RES_Request {
	}
}
