/*
 * Stage progress display with a star bar and a wave slider that eases toward a target value while
 * a ghost marker follows its edge. Each frame Update turns the current score, plus the
 * cleared-stage score after a success, into star progress and turns on star objects; Update only
 * ever switches stars on. SetRate records a target and a constant speed that covers the gap in
 * Direct_Time seconds. Update then moves the slider each frame until that time elapses and snaps
 * it to the target. The ghost's x is derived from the foreground widget's width and the slider
 * value.
 */
using UnityEngine;

public class UWaveGauge : MonoBehaviour
{
    float Target_Rate = 1f;
    public float start_value = 0f;
    UISlider WaveSlider;
    public float Direct_Time = 0.5f;
    float Gauge_Speed;
    float Elaped_Time;
    bool bSet =  false;

    public GameObject star0 = null;
    public GameObject star1 = null;
    public GameObject star2 = null;

    public GameObject Ghost_Obj = null;
    Vector3 Ghost_Orgin_Pos;
    public GameObject starProgress = null;
    
    private UISlider sliderStar = null;

    float revision_valuse = 14f;
    void Awake()
    {
        WaveSlider = GetComponent<UISlider>();
		Ghost_Orgin_Pos = Ghost_Obj.transform.localPosition;
        UISprite sprite = Ghost_Obj.GetComponent<UISprite>();
        if (null != sprite)
        {
            // Half the ghost sprite's width, used as an offset that fades out as the slider fills.
            revision_valuse = sprite.localSize.x / 2f;
        }
    }

    void Start()
    {
		Debug.Log("star0");
		
        NGUITools.SetActive(star0, false);
        NGUITools.SetActive(star1, false);
        NGUITools.SetActive(star2, false);

        sliderStar = starProgress.GetComponent<UISlider>();
        sliderStar.value = 0.0f;
    }

    void Update()
    {
        int nScore = Global.Result.GetCurrentScore();
        int nPreScore = Global.Result.GetClearStageScore();
        int nStarCount = 0;

        if ((sliderStar != null))
        {
            if (GameClearManager.Get.bGameSuccess == true)
            {
                sliderStar.value = Global.PlayerInfo.GetStarProgress(nScore + nPreScore, GameClearManager.Get.Stage_Data.PerfectScore);
                nStarCount = Global.PlayerInfo.GetStarCount(nScore + nPreScore, GameClearManager.Get.Stage_Data.PerfectScore);
            }
            else
            {
                sliderStar.value = Global.PlayerInfo.GetStarProgress(nScore, GameClearManager.Get.Stage_Data.PerfectScore);
                nStarCount = Global.PlayerInfo.GetStarCount(nScore, GameClearManager.Get.Stage_Data.PerfectScore);
            }
        }
        if (nStarCount == 1)
        {
            NGUITools.SetActive(star0, true);
        }
        else if (nStarCount == 2)
        {
            NGUITools.SetActive(star0, true);
            NGUITools.SetActive(star1, true);
        }
        else if (nStarCount == 3)
        {
            NGUITools.SetActive(star0, true);
            NGUITools.SetActive(star1, true);
            NGUITools.SetActive(star2, true);
        }       
        
        if (null == WaveSlider)
            return;

        if (false == bSet)
            return;
        if (WaveSlider.value == Target_Rate)
            return;

        Elaped_Time += Time.deltaTime;
        // The speed is positive when the target is below the old value, so the slider falls.
        // Example: old 1, target 0.4, Direct_Time 0.5 gives 1.2 per second, so after 0.25 seconds
        // the value is 0.7.
        WaveSlider.value -= Gauge_Speed * Time.deltaTime;
        
        if (Elaped_Time >= Direct_Time)
        {
            // Snapping removes the leftover error from frame-sized steps so that the slider ends
            // exactly on the target.
            WaveSlider.value = Target_Rate;
            bSet = false;
        }

        Vector3 calc_pos = Ghost_Orgin_Pos;

        calc_pos.x = WaveSlider.foregroundWidget.transform.localPosition.x;
        calc_pos.x += WaveSlider.foregroundWidget.localSize.x * WaveSlider.value;
        // Example: foreground x 0, width 200, value 0.5 and offset 14 give 0 + 100 + 7 = 107.
        calc_pos.x += revision_valuse * (1 - WaveSlider.value);
        if (WaveSlider.value == 0)
        {
            calc_pos.x = Ghost_Orgin_Pos.x;
        }
        else if (WaveSlider.value == 1)
        {
            // At full, x is the background's right edge minus the ghost's original x.
            calc_pos.x = (WaveSlider.backgroundWidget.transform.localPosition.x + WaveSlider.backgroundWidget.localSize.x) - Ghost_Orgin_Pos.x;
        }
        Ghost_Obj.transform.localPosition = calc_pos;      
    }
    public void SetRate(float rate)
    {
        if (null == WaveSlider)
        {
            WaveSlider = GetComponent<UISlider>();
        }
        float old_value = WaveSlider.value;
        Target_Rate = rate;
        float term = old_value - Target_Rate;
        Gauge_Speed = term / Direct_Time;
        Elaped_Time = 0f;
        bSet = true;
        // The immediate Update applies the star check and one easing step in this frame, using
        // this frame's deltaTime.
        Update();
    }
}
