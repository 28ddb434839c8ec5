using UnityEngine;
using DeterministicSimulation;

public class BehaviourTreeManager : MonoBehaviour
{
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
