/*
 * Wraps a gauge whose child sprites show or hide one second after SetOn, and whose rate reads as
 * zero while off.
 */
using UnityEngine;

public class UAddSpecialGauge : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetOn(bool on)
    {
        bOn = on;
        
        // The delayed OnSprite reads bOn when it fires, so two SetOn calls within a second both
        // show the last value.
        this.Invoke("OnSprite", 1.0f);
    }

    private void OnSprite()
    {
        UISprite[] sprites = this.GetComponentsInChildren<UISprite>();
        foreach (UISprite sp in sprites)
        {
            sp.enabled = bOn;
        }
    }

    public void SetRate(float rate)
    {
        UGaugeDirect gauge = this.GetComponent<UGaugeDirect>();
        if (null == gauge)
            return;

        gauge.SetGauge(rate);
    }

    public float GetRate()
    {
        if (!bOn)
            return 0.0f;

        UISlider slider = this.GetComponent<UISlider>();
        if (null == slider)
            return 0.0f;

        return slider.value;
    }
   
    public bool bOn { get; set; }
}
