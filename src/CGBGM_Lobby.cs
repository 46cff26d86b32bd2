using UnityEngine;

public class CGBGM_Lobby : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The attached audio source plays only when the BGM setting is on at start.
        if(Global.BGM)
            audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
