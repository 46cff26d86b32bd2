/*
 * Starts the opening scene's animation. The player's Animator is set to the run state and each
 * listed monster's to the fury-mode run state, all at normal speed. Objects without an Animator
 * are skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpennigManager : MonoBehaviour {

	public GameObject PlayerObject;
	
	public List<GameObject> Monster_List = new List<GameObject>();
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OpenningStart()
	{
		Animator a = PlayerObject.GetComponent<Animator>();
		
		if(null != a)
		{
			a.speed = 1f;
			a.SetInteger("State", (int)eActionState.RUN);
		}
		
		foreach(GameObject obj in Monster_List)
		{
			a = obj.GetComponent<Animator>();
			
			if(null != a)
			{
				a.speed = 1f;
				a.SetInteger("State", (int)eActionState.RUN_FURY_MODE);
			}
		}
	}
}
