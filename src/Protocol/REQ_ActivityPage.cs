/*
 * Request with no fields, sent under the command name activityPageOpen.
 */
using System;
namespace Protocol {
	[Serializable]
	[Command("activityPageOpen")]
	public class REQ_ActivityPage : RequestBase
	{
		public REQ_ActivityPage()
		{
		}
	}
}
