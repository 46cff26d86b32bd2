/*
 * Shows a speech bubble in one of two styles for talk_time seconds, then hides it. SetRescueTalk
 * and SetTalk each show one style, hide the other, and restart the timer. Update counts time only
 * while a bubble is showing, and Init hides everything.
 */
using UnityEngine;

public class UTalk : MonoBehaviour {

	float elasped_time = 0;
	bool bTalk = false;
	public 	GameObject Rescue_talk;
	public  GameObject Normal_talk;
	public  UISprite back_sprite;
	public  float talk_time = 2;

	// Use this for initialization
	void Start () {
		Init();
	}

	void Init() {
		bTalk = false;
		elasped_time = 0;
		back_sprite.enabled = false;
		NGUITools.SetActive(Rescue_talk, false);
		NGUITools.SetActive(Normal_talk, false);
	}

	// Update is called once per frame
	void Update ()
	{
		if (!bTalk)
						return;

		elasped_time += Time.deltaTime;
		// The comparison is strict, so with talk_time 2 the bubble hides on the first frame after
		// 2 seconds; a new call before then restarts the count.
		if (elasped_time > talk_time) {
			Init ();
		}
	}

	public void SetRescueTalk(string talk){
		bTalk = true;
		back_sprite.enabled = true;
		elasped_time = 0;
		NGUITools.SetActive(Rescue_talk, true);
		NGUITools.SetActive(Normal_talk, false);

		UILabel lbl = Rescue_talk.GetComponentInChildren<UILabel> ();
		Global.UISetLabelText(lbl, talk);
	}

	public void SetTalk(string talk){
		bTalk = true;
		back_sprite.enabled = true;
		elasped_time = 0;
		NGUITools.SetActive(Rescue_talk, false);
		NGUITools.SetActive(Normal_talk, true);

		UILabel lbl = Normal_talk.GetComponentInChildren<UILabel> ();
		Global.UISetLabelText(lbl, talk);
	}
}
