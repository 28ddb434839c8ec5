using UnityEngine;

public class GUI3DText : GUI3DObject
{
}
