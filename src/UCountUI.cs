/*
 * Shows a countdown while the game is frozen. Init sets timeScale to 0 and records an end time on
 * RealTime, which keeps advancing. Update shows the whole seconds left, then restores play, ends
 * the wave camera effect, clears the player's MoveSkip and hides itself.
 */
using UnityEngine;

public class UCountUI : MonoBehaviour {

	// Use this for initialization
    void Start () {
	
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (false == bInit)
            return;

        Debug.Log("Count_Time" + Count_Time + "=RealTime.time" + RealTime.time);

        if (Count_Time <= RealTime.time)
        {
            bInit = false;
            Debug.Log("timeScale");

            // If Global.OffStop is false, time stays frozen and only the flag is set.
            if (Global.OffStop)
            {
                Time.timeScale = 1.0f;
            }
            else
            {
                Global.OffStop = true;
            }

            if (null != GameStageManager.Get.WaveMng)
            {
                GameStageManager.Get.WaveMng.endCameEffect();
            }

            Global.PlayerActor().MoveSkip = false;

            NGUITools.SetActive(this.gameObject, false);
        }
        else
        {
            // Adding 0.5 before truncating rounds to the nearest second; e.g. 2.3 seconds left
            // shows 2, and 2.6 shows 3.
            float remainTime = (Count_Time - RealTime.time) + 0.5f;
            UILabel countLabel = this.GetComponent<UILabel>();
            countLabel.text = ((int)remainTime).ToString();
        }
	}

    public bool bInit = false;
    float Count_Time = 0.0f;

    public void Init(float t)
    {
        Debug.Log("Time0");
        Time.timeScale = 0.0f;
        Count_Time = RealTime.time + t;
        bInit = true;

        Update();
    }
}
