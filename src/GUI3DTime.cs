using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

public class GUI3DTime : MonoBehaviour {

#region Class methods

	/// <summary>
	/// Real-time seconds between the last two frames.
	/// </summary>
	public static float DeltaTime {
		get { return deltaTime; }
	}

	/// <summary>
	/// The times are static: a new clock starts from its first frame.
	/// </summary>
	void Awake() {
		lastTime = 0;
		deltaTime = 0;
	}

	/// <summary>
	/// Uses real time, so Time.timeScale has no effect; the first run only records a starting time.
	/// </summary>
	void LateUpdate() {
		if(!Application.isEditor) {
			if(lastTime == 0) {lastTime = Time.realtimeSinceStartup;}
			else {
				deltaTime = Time.realtimeSinceStartup - lastTime;
				lastTime = Time.realtimeSinceStartup;
			}
		}
	}
	
#endregion
	
#region Data members


	public float MaxDeltaTime;
	private static float lastTime = 0;
	private static float deltaTime;

#endregion
	
}
