/*
 * Handles the recommender name popup: the player types a name, OnOK checks it and sends it as a
 * recommendation, and OnContinue moves on to authentication without one. Init, called from Awake,
 * sets the fixed texts, caches the input label and prepares the forbidden-name checker.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class URecommendationName : MonoBehaviour
{
    UILabel InputLabel;

    private ForbidName Check_Forbid;

    void Awake()
    {
        Init();
    }
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

    void Init()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labels.Length; ++i)
        {
            switch (labels[i].name)
            {
                case "DescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_195);
                    break;
                case "OKButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_25);
                    break;
                case "RecommendationNameTitleLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_194);
                    break;
                case "ContinueButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_198);
                    break;
                case "InputLabel":
                    InputLabel = labels[i];
                    break;

            }
        }

        // The checker is built here once; OnOK builds it again only if it is null.
        Check_Forbid = new ForbidName();
        Check_Forbid.Init();
    }

    public void OnOK()
    {
        if (InputLabel != null)
        {
            // Allows only ASCII letters, digits and Hangul syllables. The length test then
            // requires 2 to 12 characters, so an empty or single-character name fails even though
            // the pattern accepts it, and both failure paths show the same message.
            bool CheckStrProhibit = System.Text.RegularExpressions.Regex.IsMatch(InputLabel.text, "^[a-zA-Z0-9가-힣]*$");
            if (CheckStrProhibit && InputLabel.text.Length > 1 && InputLabel.text.Length <= 12)
            {
                if (Check_Forbid == null)
                {
                    Check_Forbid = new ForbidName();
                    Check_Forbid.Init();
                }

                if (Check_Forbid.IsForbid(InputLabel.text))			// 잘못된 이름
                {
                    UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_27), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                }
                else
                {
                    // Only a name that passes the pattern, length and forbidden-word checks is
                    // sent.
                    GameNetSendWrapperManager.Get.SendRecommend(InputLabel.text);
                }
            }
            else
            {
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_27), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            }
        }
    }

    public void OnContinue()
    {
        // Hides the popup before sending the auth request and then SendTask2, in that order.
        NGUITools.SetActive(gameObject, false);
        GameNetSendWrapperManager.Get.SendAuth();
        GameNetSendWrapperManager.Get.SendTask2();
    }
}
