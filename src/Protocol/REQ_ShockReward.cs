/*
 * Request under command shock_reward that carries a user key and an app key.
 */
namespace Protocol {
	[Command("shock_reward")]
	public class REQ_ShockReward: RequestBase
	{
		public REQ_ShockReward()
		{
		}

		public string UserKey { get; set; }
		public string AppKey { get; set; }

	}
}
