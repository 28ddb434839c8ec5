using UnityEngine;

public class GUI3DProgressBar : GUI3DObject
{
}
