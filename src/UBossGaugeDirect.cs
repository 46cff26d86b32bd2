/*
 * Animates a UISprite's fill amount toward a target over direct_time seconds of RealTime, which
 * advances even when timeScale is 0. SetGauge computes a constant speed from the current fill and
 * starts the animation. Update steps the fill each frame and snaps it to the target once the time
 * has elapsed.
 */
using UnityEngine;

public class UBossGaugeDirect : MonoBehaviour {

    UISprite GaugeSprite;

    public float start_value = 1.0f;
    float target_rate = 1.0f;

    // 설정된 속도로 게이지바 증감을 구현하는 변수
    float gauge_speed = 0.0f;

    // 설정된 시간에 도달 할 때까지 시전 시간을 측정
    float elaped_time = 0.0f;
    public float direct_time = 2.0f;

    bool bSet = false;

    void Awake()
    {
        GaugeSprite = GetComponent<UISprite>();
    }

    // Update is called once per frame
    void Update () {
        if (null == GaugeSprite)
            return;

        if (false == bSet)
            return;

        if (GaugeSprite.fillAmount == target_rate)
            return;

        elaped_time += RealTime.deltaTime;

        GaugeSprite.fillAmount -= gauge_speed * RealTime.deltaTime;

        // 시전완료시 일치하도록 보정
        if (elaped_time >= direct_time)
        {
            GaugeSprite.fillAmount = target_rate;
            bSet = false;
        }
    }

    public void SetGauge(float rate)
    {
        if (null == GaugeSprite)
        {
            GaugeSprite = GetComponent<UISprite>();
        }

        float current_rate = GaugeSprite.fillAmount;

        target_rate = rate;

        float gap = current_rate - target_rate;

        // Speed is the fill change per second, which Update subtracts; e.g. a fill of 1.0 going to
        // 0.4 with direct_time 2 gives a speed of 0.3.
        gauge_speed = gap / direct_time;
        
        elaped_time = 0.0f;
        bSet = true;

        Update();
    }
}
