/*
 * Feeds up to four lights into global shader properties each frame, also in edit mode. Lights
 * register by their Light component and are dropped once destroyed. They are culled against a box
 * around the main camera's orthographic view, and the visible ones, in registration order, fill
 * slots of position, range and color, with unused slots set to black. When no light or camera is
 * left, the globals are reset to zeros and black once.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class LightingManager : MonoBehaviorSingleton<LightingManager>
{
    /// <summary>
    /// Static, so one value scales every slot's color; it multiplies the light's intensity before
    /// tinting, so intensity 2 with a multiplier of 0.5 gives the plain color.
    /// </summary>
    public static float GLOBAL_LIGHT_MULTIPLIER = 1;
    private const int MAX_LIGHTS = 4;

    public List<Material> materials;
    private List<LightEntry> entries;
    private Plane[] cameraFrustumPlanes; 
    
    /// <summary>
    /// Shader property ids for _CustomLightColor0 to _CustomLightColor3, cached once so Update does
    /// not look up names each frame.
    /// </summary>
    private int[] customLightColorNames;

    private int customLightXName;
	private int customLightYName;
    private int customLightZName;
	private int customLightAttenuationName;	

    /// <summary>
    /// True once Update has written real values, so the reset runs only once after the last light
    /// or the camera goes away, not on every frame.
    /// </summary>
    private bool lastValuesValid;

    /// <summary>
    /// Reused each frame to collect destroyed entries, because removing from entries inside its own
    /// foreach would throw.
    /// </summary>
    private List<LightEntry> tmpDestroyedLights;
    
    protected override void Initialize()
    {
        entries = new List<LightEntry>();
        tmpDestroyedLights = new List<LightEntry>();
        customLightColorNames = new int[MAX_LIGHTS];
        for (int i = 0; i < MAX_LIGHTS; i++)
        {
            customLightColorNames[i] = Shader.PropertyToID("_CustomLightColor" + i);
        }
        customLightXName = Shader.PropertyToID("_CustomLightX");
        customLightYName = Shader.PropertyToID("_CustomLightY");
        customLightZName = Shader.PropertyToID("_CustomLightZ");
        customLightAttenuationName = Shader.PropertyToID("_CustomLightAttenuation");
        InitValues();
    }
    
    private void InitValues()
    {
        Shader.SetGlobalFloatArray(customLightXName, new float[MAX_LIGHTS] );
        Shader.SetGlobalFloatArray(customLightYName, new float[MAX_LIGHTS]);
        Shader.SetGlobalFloatArray(customLightZName, new float[MAX_LIGHTS]);
		Shader.SetGlobalFloatArray(customLightAttenuationName, new float[MAX_LIGHTS]);

        
        for (int i = 0; i < MAX_LIGHTS; i++)
        {
            Shader.SetGlobalColor(customLightColorNames[i], Color.black);
        }        
    }
    
    public void UnregisterLight(Light l)
    {
        int pos = -1;
        for (int i = 0; i < entries.Count; i++)
        {
            if (entries[i].light == l)
            {
                pos = i;
                break;
            }
        }
        
        if (pos > -1)
        {
            entries.RemoveAt(pos);
        }
    }
    
    public void RegisterLight(Light l)
    {
        if (l == null)
        {
            return;
        }

        bool found = false;
        for (int i = 0; i < entries.Count; i++)
        {
            if (entries[i].light == l)
            {
                found = true;
                break;
            }
        }
        
        if (!found)
        {
            LightEntry entry = new LightEntry();
            entry.light = l;            
            entry.lightTransform = l.transform;
            entries.Add(entry);
        }
    }
    
    /// <summary>
    /// Builds an axis-aligned box: x spans ±orthographicSize × aspect and y spans ±orthographicSize
    /// around the camera, while z runs from the camera's z to -z + 10. A light counts as visible
    /// when its position lies inside this box grown by its range on every side. For example, a
    /// camera at (0,0,-10) with size 5 and aspect 2 gives x -10..10, y -5..5 and z -10..20, so a
    /// light of range 3 at x = 12 stays visible.
    /// </summary>
    protected void UpdateVisibility(Camera cam)
    {
        Vector3 camPos = cam.transform.position;
        Vector3 min = new Vector3(camPos.x - cam.orthographicSize * cam.aspect, camPos.y - cam.orthographicSize, camPos.z);
        Vector3 max = new Vector3(camPos.x + cam.orthographicSize * cam.aspect, camPos.y + cam.orthographicSize, -camPos.z + 10f);


        foreach (LightEntry g in entries)
        {
            Light l = g.light;
            Vector3 p = g.lightTransform.position;
            if ((p.x < min.x - l.range || p.y < min.y - l.range || p.z < min.z - l.range) ||
                (p.x > max.x + l.range || p.y > max.y + l.range || p.z > max.z + l.range))
            {
                g.visible = false;
                continue;
            }
            
            g.visible = true;
        }
    }
    
    /// <summary>
    /// Lights destroyed since the last frame are dropped; the first MAX_LIGHTS visible ones fill the
    /// slots and the rest stay black. With no light left the slots are cleared once.
    /// </summary>
    public void Update()
    {
        // Unity's overloaded == makes a destroyed Light equal null, which is how entries with a
        // destroyed light are found.
        tmpDestroyedLights.Clear();
        foreach (LightEntry g in entries)
        {
            if (g.light == null)
            {
                tmpDestroyedLights.Add(g);
            }
        }
        foreach (LightEntry g in tmpDestroyedLights)
        {
            entries.Remove(g);
        }
        Camera cam = Camera.main;
        if (entries.Count == 0 || cam == null)
        {
            if (lastValuesValid)
            {
                InitValues();
                lastValuesValid = false;
            }
            return;
        }
        UpdateVisibility(cam);
        // New arrays each frame start at zero, so slots past the visible count get position and
        // range 0.
        float[] x = new float[MAX_LIGHTS];
        float[] y = new float[MAX_LIGHTS];
        float[] z = new float[MAX_LIGHTS];
        float[] attenuation = new float[MAX_LIGHTS];
        int slot = 0;
        foreach (LightEntry g in entries)
        {
            // Lights past the fourth visible one are skipped, so earlier registration wins the
            // slots.
            if (g.visible && slot < MAX_LIGHTS)
            {
                Vector3 p = g.lightTransform.position;
                x[slot] = p.x;
                y[slot] = p.y;
                z[slot] = p.z;
                attenuation[slot] = g.light.range;
                Shader.SetGlobalColor(customLightColorNames[slot], g.light.color * (g.light.intensity * GLOBAL_LIGHT_MULTIPLIER));
                slot++;
            }
        }
        // Colors are set per slot, so unused slots must be blacked explicitly or they would keep
        // last frame's color.
        for (int i = slot; i < MAX_LIGHTS; i++)
        {
            Shader.SetGlobalColor(customLightColorNames[i], Color.black);
        }
        Shader.SetGlobalFloatArray(customLightXName, x);
        Shader.SetGlobalFloatArray(customLightYName, y);
        Shader.SetGlobalFloatArray(customLightZName, z);
        Shader.SetGlobalFloatArray(customLightAttenuationName, attenuation);
        lastValuesValid = true;
    }

    private class LightEntry
    {
        public Light light;
        public Transform lightTransform;
        public bool visible;
    }
}
