/*
 * Three states, NONE, EQUIP and INVEN; NONE is 0, which is the enum default.
 */
namespace Protocol {
	public enum eSymbolPanel {
		SYMBOLPANEL_NONE, SYMBOLPANEL_EQUIP, SYMBOLPANEL_INVEN
	}
}
