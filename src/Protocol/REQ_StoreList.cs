/*
 * Request with no fields, sent under the command name store_list.
 */
using System;
namespace Protocol {
	[Serializable]
	[Command("store_list")]
	public class REQ_StoreList : RequestBase
	{
		public REQ_StoreList()
		{
		}
	}
}
