/*
 * On Start, hands this object's Light to LightingManager, also in edit mode.
 */
using UnityEngine;
   
[ExecuteInEditMode]
public class CustomVertexLight : MonoBehaviour
{
    public void Start()
    {
        LightingManager.Instance.RegisterLight(GetComponent<Light>());
    }	
}
