/*
 * Plain data holder for one GUI skin: a name, a type, a group and a volatile flag, plus the names
 * of textures used to draw a control in its normal, rollover, pressed, disabled, checked and
 * checked-rollover looks. Each look is described in two ways: a start, middle and end trio of
 * segment textures, and a set of corner and edge pieces for the top and bottom.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUI3DSkin {
	
#region Class methods

	/// <summary>
	/// Sets nothing, so every texture name starts as null and IsVolatile as false.
	/// </summary>
	public GUI3DSkin() {
		
	}
	
	private enum State {
		Group = 0,
		Ident = 1,
		Var = 2,
		Str = 3,
		Error = 4,
	}
	
	public static void Save(GUI3DSkin[] skins, string file) {
		
	}
	
	public bool IsVolatile;
	public string Group;
		
#endregion
	
#region Data members

	public string SkinName;
	public string SkinType;
	
	/// <summary>
	/// The normal look as three horizontal pieces, with the middle one named TextureName.
	/// </summary>
	public string StartSegmentTexName;	
	public string TextureName;
	public string EndSegmentTexName;
	
	/// <summary>
	/// Corner and edge pieces for the normal look; the same six-name layout repeats for rollover,
	/// disabled and pressed below.
	/// </summary>
	public string TopCornerLeftSegmentTexName;	
	public string TopCornerRightSegmentTexName;
		
	public string TopSegmentTexName;		
	public string BottomSegmentTexName;
	
	public string BottomCornerLeftSegmentTexName;	
	public string BottomCornerRightSegmentTexName;
	
	public string TopCornerLeftRollOverSegmentTexName;	
	public string TopCornerRightRollOverSegmentTexName;
	
	public string TopRollOverSegmentTexName;		
	public string BottomRollOverSegmentTexName;
	
	public string BottomCornerLeftRollOverSegmentTexName;	
	public string BottomCornerRightRollOverSegmentTexName;
	
	public string TopCornerLeftDisabledSegmentTexName;	
	public string TopCornerRightDisabledSegmentTexName;
	
	public string TopDisabledSegmentTexName;		
	public string BottomDisabledSegmentTexName;
	
	public string BottomCornerLeftDisabledSegmentTexName;	
	public string BottomCornerRightDisabledSegmentTexName;
	
	public string TopCornerLeftPressedSegmentTexName;	
	public string TopCornerRightPressedSegmentTexName;
	
	public string TopPressedSegmentTexName;		
	public string BottomPressedSegmentTexName;
	
	public string BottomCornerLeftPressedSegmentTexName;	
	public string BottomCornerRightPressedSegmentTexName;

	/// <summary>
	/// The rollover, pressed and disabled trios follow the same order as the normal trio, with the
	/// middle texture between its start and end pieces.
	/// </summary>
	public string StartSegRollOverTexture;
	public string RollOverTexture;
	public string EndSegRollOverTexture;

	public string StartSegPressedTexture;
	public string PressedTexture;
	public string EndSegPressedTexture;

	public string StartSegDisabledTexture;
	public string DisabledTexture;
	public string EndSegDisabledTexture;

	/// <summary>
	/// Checked and checked-rollover looks are given only as trios, with no corner or edge pieces.
	/// </summary>
	public string CheckedStartSegTexture;
	public string CheckedTexture;
	public string CheckedEndSegTexture;

	public string CheckedRollOverStartSegTexture;
	public string CheckedRollOverTexture;
	public string CheckedRollOverEndSegTexture;
	
	private static Dictionary<string, int> fm;
	
#endregion
}
