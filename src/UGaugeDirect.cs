/*
 * Runs a UISlider from its current value to a target at constant speed over direct_time seconds of
 * unscaled RealTime, then snaps it to the target and stops.
 */
using UnityEngine;

public class UGaugeDirect : MonoBehaviour {

    UISlider slider;

    float gauge_speed;
    float elaped_time = 0.0f;
    bool bSet = false;
    
    public float start_value = 1.0f;
    private float target_rate = 1.0f;
    public float direct_time = 2.0f;

	// Use this for initialization
	void Awake () {
        slider = GetComponent<UISlider>();
	}
	
	// Update is called once per frame
	void Update () {
        if (null == slider)
            return;

        if (false == bSet)
            return;

        // Once the slider holds exactly the target, Update does nothing further.
        if ( slider.value == target_rate )
            return;

        elaped_time += RealTime.deltaTime;
        slider.value -= (gauge_speed * RealTime.deltaTime);

        if ( elaped_time >= direct_time)
        {
            slider.value = target_rate;
            bSet = false;
        }

	}

    public void SetGauge(float rate)
    {
        if (null == slider)
        {
            slider = GetComponent<UISlider>();
        }
        float _prev_rate = slider.value;
        target_rate = rate;

        float v = _prev_rate - target_rate;
        // Speed is the amount to cover per second: going from 1.0 to 0.4 over 2 s gives 0.3, and a
        // higher target gives a negative speed that raises the slider.
        gauge_speed = v / (direct_time);
        elaped_time = 0.0f;
        bSet = true;

        this.Update();

    }
}
