/*
 * Displays the daily event banner. OnShow finds the message row whose EventType matches
 * Global.DailyEvent. It shows that row's start script and, for five event types, its icon, then
 * replays the alpha tween. OnEndShow hides both sprites and clears the text.
 */
using UnityEngine;

public class UDailyEvent : MonoBehaviour {

    public UISprite ItemSprite;
    public UILabel MentLabel;
    public UISprite MarkSprite;

    // Use this for initialization
    void Start () {	
	}	
	
	// Update is called once per frame
	void Update () {	
	}

    public void OnShow()
    {
        ItemSprite   .enabled = true;
        MarkSprite.enabled = true;

        int eventNum = (int)Global.DailyEvent;
        DBC_Message_Event data = DBC_Message_Event.First(
            d => d.EventType == eventNum);

        if (null != MentLabel)
        {
            MentLabel.text = data.GameStartScript;
        }

        ItemSprite.enabled = true;
        switch (Global.DailyEvent)
        {
            case Type_DailyEvent.FriendShipDay:
            case Type_DailyEvent.FenceUpItemDay:
            case Type_DailyEvent.HealthUpItemDay:
            case Type_DailyEvent.SkillDay:
            case Type_DailyEvent.UnlimitMagneticDay:
            ItemSprite.spriteName = data.IconName;                
            break;

            // Any other event type hides the item icon, leaving only the mark and the message.
            default:
                ItemSprite.enabled = false;
            break;
        }

        TweenAlpha alpha = GetComponent<TweenAlpha>();

        if (null != alpha)
        {
            // Resetting before Toggle makes the fade replay from its start on every show.
            alpha.ResetToBeginning();
            alpha.Toggle();
        }
    }

    public void OnEndShow()
    {
        ItemSprite.enabled = false;
        MarkSprite.enabled = false;
        MentLabel.text = string.Empty;
    }
}
