/*
 * Splits one overall rate across a row of child slider hearts. Init shows the first Heart sliders
 * found and hides the rest, and SetValue fills each shown heart's gauge in turn. Init must run
 * before SetValue, which does nothing while no heart is shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class UHeart : MonoBehaviour {
    List<UISlider> active_heart = new List<UISlider>();
    int Heart_Count = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Init(int Heart)
    {
        Heart_Count = Heart;
        UISlider[] list_nguiobj = gameObject.GetComponentsInChildren<UISlider>();
        int heart_index = 1;
        foreach (UISlider slider in list_nguiobj)
        {
            if (Heart_Count >= heart_index)
            {
                slider.gameObject.SetActive(true);
                active_heart.Add(slider);
            }
            else
                slider.gameObject.SetActive(false);

            ++heart_index;
                
        }
    }

    public void SetValue(float rate)
    {
        if (active_heart.Count == 0)
            return;


        float unit_rate = 1f / Heart_Count;

        for (int i = 0; i < Heart_Count; ++i)
        {
            UGaugeDirect slider = active_heart[i].GetComponent<UGaugeDirect>();
            // Each heart covers 1/Heart_Count of the rate. For example, with 3 hearts and rate
            // 0.5, heart 0 gets min(1, 1.5) = 1, heart 1 gets (0.5 - 0.333) * 3 = 0.5, and heart 2
            // gets -0.5, which is passed on as is.
            float gauge_rate = Mathf.Min(1f, (rate - unit_rate * i) * Heart_Count);
            slider.SetGauge(gauge_rate);
        }
    }
}
