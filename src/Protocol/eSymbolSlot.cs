/*
 * Three states, NONE, ONE and TWO; NONE is 0, which is the enum default.
 */
namespace Protocol {
	public enum eSymbolSlot {
		SYMBOLSLOT_NONE, SYMBOLSLOT_ONE, SYMBOLSLOT_TWO
	}
}
