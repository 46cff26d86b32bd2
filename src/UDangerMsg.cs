/*
 * Blinks a warning sprite for view_time seconds after ViewMsg, then disables it. Update does
 * nothing until ViewMsg sets bView.
 */
using UnityEngine;

public class UDangerMsg : MonoBehaviour 
{
	public float view_time=2.0f;
	float elasped_time = 0.0f;
	bool bView = false;
	UISprite sprite = null;
	bool bPlus=false;
	// Use this for initialization
	void Start () {
		sprite = this.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if( bView == false ) return;
		
		elasped_time  += Time.deltaTime;
		float alpah = sprite.alpha;
		// Alpha moves 4 per second and turns around at 0 and 1, so one fade takes 0.25 s and the
		// default 2 s gives about eight fades.
		if( bPlus == true ) alpah += Time.deltaTime*4.0f;
		else alpah -= Time.deltaTime*4.0f;
		
		if( alpah <= 0.0f)
		{
			alpah = 0.0f;
			bPlus = true;
		}
		else if( alpah >= 1.0f )
		{
			alpah = 1.0f;
			bPlus = false;
		}
		
		sprite.alpha = alpah;
		// On timeout the colour is reset to opaque white, so the next ViewMsg starts fully
		// visible.
		if( elasped_time > view_time )
		{
			bView = false;
			sprite.color = new Color(1f,1f,1f,1f);
			elasped_time = 0.0f;
			SetEnable();
		}
	}
	
	public void ViewMsg()
	{
		bView = true;
		elasped_time = 0.0f;
		SetEnable();
	}
	
	void SetEnable()
	{
		sprite.enabled = bView;
	}
}
