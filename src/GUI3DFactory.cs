/*
 * Static entry points for creating a GUI object and a GUI popup.
 */
using UnityEngine;

public class GUI3DFactory
{
    public static void CreateGUIObject()
	{
	
	}

    public static void CreateGUIPopup()
    {		
        
    }

}
