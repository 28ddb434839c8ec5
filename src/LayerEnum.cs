/// <summary>
/// Explicit layer numbers with gaps: 1 to 9, 15, 22 and 24 have no member, so casting an arbitrary
/// int can give an unnamed value.
/// </summary>
public enum LayerEnum 
{
	Default = 0,
	Ragdoll = 10,
	Floor = 11,
	Decorations = 12,
	Barricade = 13,
	GUI = 14,
	GUI_SPECIAL = 16,
	GUI_FORTRESS = 17,
	GUI_SPECIAL2 = 18,
	GUI_TOOLTIP = 19,
	GUI_TOOLTIP2 = 20,
	GUI_TOOLTIP3 = 21,
	GUI_SHOP_ITEMS = 23,
	GUI_TOOLTIP4 = 25,
}
