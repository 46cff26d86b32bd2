/*
 * Counts a label's number up toward a target. SetValue stores the target and a speed equal to the
 * difference divided by direct_time. Each frame, Update parses the label's current text, adds at
 * least 1, clamps the result to the target, and snaps to the target once direct_time has passed.
 * The label text itself holds the running value.
 */
using UnityEngine;

public class UTextDirect : MonoBehaviour {

	public float direct_time = 1.0f;
	float text_speed = 0;
	int target_value = 0;
	float elasped_time = 0;
	bool bInit = false;

	UILabel label;

	// Use this for initialization
	void Start () {
		label = this.GetComponent<UILabel>();
		label.text = "0";
	}
	
	// Update is called once per frame
	void Update () {
		if( !bInit )
			return;

		if( null == label )
			return;
		
		int curValue = 0;
		if(!string.IsNullOrEmpty( label.text )) {
			// The text must be an integer, optionally with thousands separators, or int.Parse
			// throws.
			curValue = int.Parse(label.text, System.Globalization.NumberStyles.AllowThousands);
		}

		if( target_value == curValue ) {
			return;
		}

		// Uses NGUI's RealTime, so the count keeps running while Time.timeScale is 0.
		elasped_time += RealTime.deltaTime;

		float addValue = RealTime.deltaTime * text_speed;
		// Each frame adds at least 1; for example, a speed of 1000 per second at a 0.016-second
		// frame adds 16.
		if( addValue < 1 ) {
			addValue = 1;
		}

		int newValue = curValue + (int)addValue;
		// When the target is below the current value, the first step reaches or passes it, so the
		// label snaps straight to the target; for example, 500 to 100 shows 100.
		if( newValue >= target_value) {
			newValue = target_value;
		}
		label.text = string.Format("{0:#,##0}", newValue);
		
		if( elasped_time >= direct_time ) {
			label.text = string.Format("{0:#,##0}", target_value);
		}
	}

	public void SetValue(int v) {
		if( null == label ) {
			label = this.GetComponent<UILabel>();
		}

		if( null == label )
			return;

		target_value = v;
		int curValue = 0;
		if(!string.IsNullOrEmpty( label.text )) {
			curValue = int.Parse(label.text, System.Globalization.NumberStyles.AllowThousands);
		}

		int subValue = v - curValue;
		// Example: going from 0 to 3000 with direct_time 1.0 gives 3000 per second.
		text_speed = subValue / direct_time;
		elasped_time = 0;
		bInit = true;

		TweenScale tp = this.gameObject.GetComponent<TweenScale>();
		if( null != tp ) {
			// The scale tween toggles on every SetValue call.
			tp.Toggle();
		}
	}
}
