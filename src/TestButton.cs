using UnityEngine;


public class TestButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Hides itself at start, so it only shows if another script activates it.
        NGUITools.SetActive(this.gameObject, false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClick()
    {
        Global.PlayerActor().ImortalTime = 99999.0f;
        Global.PlayerActor().imortal = true;

        // Runs the whole game at ten times normal speed.
        Time.timeScale = 10.0f;

        for(int i = 0;i< 10;i++)
            Global.Result.AddEventItem();
    }
}
