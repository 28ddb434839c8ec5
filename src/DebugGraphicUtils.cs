/*
 * Draws debug circles with immediate-mode GL lines. DrawCircle samples points around a centre on
 * the horizontal plane, and DrawPath sends them through one alpha-blended line material. That
 * material is built on the first draw and then kept, hidden and not saved with any scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebugGraphicUtils
{	
	static Material lineMat;
		
	static bool initMaterials = false;
	static void InitMaterials()
	{	
		if(initMaterials == false)
		{
			// The flag is set before the material is built, so every later call reuses the same
			// material.
			initMaterials = true;
			
	        // set the color of the lines
	        lineMat = new Material( "Shader \"Lines/Colored Blended\" {" +
		        "SubShader { Pass { " +
		        "    Blend SrcAlpha OneMinusSrcAlpha " +
		        "    ZWrite Off Cull Off Fog { Mode Off } " +
		        "    BindChannels {" +
		        "      Bind \"vertex\", vertex Bind \"color\", color }" +
		        "} } }" );     																								
			
	    	lineMat.hideFlags = HideFlags.HideAndDontSave;
		}       
	}
	
	/// Draws a circle.
	/// <param name="position">Center of the circle</param>
	/// <param name="radius">Radius of the circle</param>
	/// <param name="color">Color of the circle</param>
	/// <param name="duration">How long the circle will be visible for</param>
	public static void DrawCircle(Vector3 position, float radius, Color color, float duration = 5.0f) {
		// About eight segments per unit of circumference, with a floor of eight. Radius 1 gives
		// (int)6.28 * 8 = 48; radius 0.1 gives 0, raised to 8.
		int segments = (int)(2 * Mathf.PI * radius) * 8;
		if (segments < 8) {
			segments = 8;
		}

		List<Vector3> vertices = new List<Vector3>();
		// The loop runs to segments inclusive, so the last point repeats the first and the circle
		// closes.
		for (int i = 0; i <= segments; i++) {
			float angle = (i * 2 * Mathf.PI) / segments;
			vertices.Add(position + new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)) * radius);
		}
		DrawPath(vertices, color, duration);
	}
	
	private static void DrawPath (List<Vector3> vertices, Color color, float duration = 5.0f)
	{
		InitMaterials();
		
		lineMat.SetPass (0);
		
		// GL.LINES pairs the points in list order in this first pass: 0 with 1, 2 with 3, and so
		// on.
		GL.Begin(GL.LINES);
		for (int i=0;i<vertices.Count;i++) {
			GL.Color(color);
			
			GL.Vertex3(vertices[i].x,vertices[i].y,vertices[i].z);
		}
		GL.End();
		
		// This second pass draws, at each point but the last, a one-unit upward tick and a segment
		// to the next point.
		GL.Begin (GL.LINES);
		for (int i=0;i<vertices.Count-1;i++) {
			GL.Color(color);
			
			GL.Vertex3(vertices[i].x,vertices[i].y,vertices[i].z);
			GL.Vertex3(vertices[i].x,vertices[i].y+1,vertices[i].z);
			if (i < vertices.Count-1) {
				GL.Vertex3(vertices[i].x,vertices[i].y,vertices[i].z);
				GL.Vertex3(vertices[i+1].x,vertices[i+1].y,vertices[i+1].z);
			}
		}
		GL.End();
	}
}
