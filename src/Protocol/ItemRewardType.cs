/*
 * Reward kinds; with no explicit values the members number from 0 in listed order.
 */
namespace Protocol {
	public enum ItemRewardType {
		Stage, MaxLevel, SecondArtifactSlot, ThirdArtifactSlot, Kael, Victoria, Zaha, Eri, Zyden, ThanksGiving
	}
}
