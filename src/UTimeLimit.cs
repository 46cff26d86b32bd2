using UnityEngine;

/// <summary>
/// Has no logic of its own; Start and Update are empty.
/// </summary>
public class UTimeLimit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
