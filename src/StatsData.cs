using UnityEngine;


/// <summary>
/// Short counter names keep the serialized form small; each letter pair is explained in a trailing
/// comment.
/// </summary>
public class StatsData {
	
	// SinglePlayer
	public int sp = 0;	//played
	public int ws = 0;	//won
	
	// Multiplayer
	public int mp = 0;	//played
	public int wm = 0;	//won
	public int qm = 0;	//quit
	
	// Quest
	public int wq = 0; //won
	
	// Guilds
	public int gm = 0; //match 
	public int gb = 0; //battles
	public int gs = 0; //surrenders
	
	public int up = 0; //summons
	
	// heroes
	public int hs = 0; //sacrifices
	public int hh = 0; //heroes hired
	
	// gold
	public int cg = 0; //gold collected
	
	public StatsData () {
		
	}
	
	/// <summary>
	/// Clear is meant to reset every counter to zero.
	/// </summary>
	public void Clear() {
		sp = ws = mp = wm = qm = wq = gm = gb = gs = up = hs = hh = cg = 0;
	}
}
