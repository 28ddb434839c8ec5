using UnityEngine;

public class GUI3DTextInput : GUI3DInteractiveObject
{
}
