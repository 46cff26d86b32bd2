/*
 * Checks a nickname typed into the input label and sends it to the server. Awake sets the dialog
 * texts and finds InputLabel. OnOK runs checkName, which stops at the first rule that fails and
 * shows that rule's message. OnOKOld applies the same character and length rules, checks banned
 * words through ForbidName, and shows one shared message for every failure.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class UNickName : MonoBehaviour
{
    private UILabel InputLabel;
    ForbidName Check_Forbid;

    void Awake()
    {
        Init();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void Init()
    {
        UILabel[] labelArray = gameObject.GetComponentsInChildren<UILabel>(true);
        foreach (UILabel label in labelArray)
        {
            switch (label.name)
            {
                case "DescLabel":
                    label.text = Global.GetUITableString(Type_UIText.UI_TEXT_24);
                    break;

                case "OKButtonLabel":
                    label.text = Global.GetUITableString(Type_UIText.UI_TEXT_25);
                    break;

                case "NickTitleLabel":
                    label.text = Global.GetUITableString(Type_UIText.UI_TEXT_26);
                    break;

                case "InputLabel":
                    InputLabel = label;
                    break;
            }
        }

            Check_Forbid = new ForbidName();
            Check_Forbid.Init();
    }

    public void OnOKOld()
    {
        bool bValid = Regex.IsMatch(InputLabel.text, "^[a-zA-Z0-9\\u4e00-\\u9fa5]*$");
        if (bValid)
        {
            // Length counts UTF-16 chars, so 2 to 8 characters pass: "ab" passes, while "a" or
            // nine characters fail.
            if (InputLabel.text.Length > 1 && InputLabel.text.Length <= 8)
            {
                // ForbidName is recreated if Init never ran.
                if (Check_Forbid == null)
                {
                    Check_Forbid = new ForbidName();
                    Check_Forbid.Init();
                }
                bool bForbid = Check_Forbid.IsForbid(InputLabel.text);//true Text中存在屏蔽关键词上，不合法零时处理方式
                if (bForbid)
                {
                    UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_27), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                }
                else
                {
                    GameNetSendWrapperManager.Get.SendNick(InputLabel.text);
                }
            }
            else
            {
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_27), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            }
        }
        else
        {
            UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_27), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
        }
    }

    public void OnOK()
    {
        if (checkName(InputLabel.text))
        {
            GameNetSendWrapperManager.Get.SendNick(InputLabel.text);
        }
    }

    private bool checkName(string NickName)
    {
        if (string.IsNullOrEmpty(NickName))
        {
            UCommonMessageBoxTypeA.Get.SendMsg("昵称不能为空，请重新命名！", UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            return false;
        }

        // The checks run in order and only the first failure is reported, so empty input never
        // reaches the length check.
        if (NickName.Length > 8 || NickName.Length < 2)
        {
            UCommonMessageBoxTypeA.Get.SendMsg("昵称长度不正确，请重新命名！", UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            return false;
        }

        
        if(!Regex.IsMatch(NickName, "^[a-zA-Z0-9\\u4e00-\\u9fa5]*$"))
        {
            UCommonMessageBoxTypeA.Get.SendMsg("昵称含有不识别的字符，请重新命名！", UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            return false;
        }


        //检测名字是否不合法
        System.Collections.Generic.List<string> fobList = new System.Collections.Generic.List<string>();
        // The banned list is reloaded from the table on every check.
        var list = DBC_Forbidden_List.Select();
        foreach (DBC_Forbidden_List active in list)
        {
            fobList.Add(active.FoName);
        }
        foreach (string fob in fobList)
        {
            // Empty entries are skipped because Contains with an empty string returns true for
            // every name.
            if (string.IsNullOrEmpty(fob))
            {
                continue;
            }
            // Matching is an ordinal, case-sensitive substring test, so any name that contains a
            // banned entry anywhere is rejected.
            if (NickName.Contains(fob))
            {
                //不合法 
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_27), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                return false;
            }
        }

        return true;
    }
}
