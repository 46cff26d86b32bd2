/*
 * Reload indicator that sits above the player's head. Each frame, Update maps a point one unit
 * above the player from the main camera's viewport into the GUI camera's world space. While a
 * timed reload is on, it fills the sprite from 0 to 1 over Reload_Time. OnShotReload sets the fill
 * directly and Hide empties it.
 */
using UnityEngine;

public class UReload : MonoBehaviour {

    bool bOn;                    // 재장전 중
    float Reload_Time;              // 재장전 시간
    float Start_Time;               // 시작 시간

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        PlayerActor player = Global.PlayerActor();
        if (null == player)
            return;

        // 플레이어 머리 위치로 이동
        Vector3 pos = player.transform.position;
        pos.y += 1f;
        Vector3 viewPos = Camera.main.WorldToViewportPoint(pos);
        Camera guiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
        viewPos = guiCamera.ViewportToWorldPoint(viewPos);
        viewPos.z = 0f;
        transform.position = viewPos;

        
        if(!bOn)
            return;

        // For example, Reload_Time 2 with 0.5 s elapsed gives fill 0.25. The fill caps at 1, which
        // ends the timed reload.
        float current_time = Time.time - Start_Time;
        UISprite sprite = GetComponent<UISprite>();
        if (null != sprite)
        {
            sprite.fillAmount = Mathf.Min(1f, current_time / Reload_Time);
            if (sprite.fillAmount == 1f)
            {
                bOn = false;
            }
        }

	}

    public void OnReload(float reload_time)
    {
        Reload_Time = reload_time;
        Start_Time = Time.time;

        UISprite sprite = GetComponent<UISprite>();
        if (null != sprite)
            sprite.fillAmount = 0f;

        bOn = true;
    }

    public void OnShotReload(float rate)
    {
        UISprite sprite = GetComponent<UISprite>();
        if (null != sprite)
        {
            sprite.fillAmount = rate;
            // A full fill passed to OnShotReload is shown as empty.
            if (sprite.fillAmount == 1f)
            {
                sprite.fillAmount = 0f;                
            }
        }
    }

    public void Hide()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (null != sprite)
            sprite.fillAmount = 0f;
    }


}
