using UnityEngine;

public class UMonkButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void Click()
    {
        PlayerZaha zj = Global.PlayerActor().gameObject.GetComponent<PlayerZaha>();

        // Does nothing unless the player object has a PlayerZaha component.
        if (null == zj)
            return;

        zj.ExplosionCharm();
    }
}
