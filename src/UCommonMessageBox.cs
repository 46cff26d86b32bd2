/*
 * Shows a shared modal message box and hands the player's answer back to the caller. Callers reach
 * the one box through the static Get lookup and call SendMsg. SendMsg picks either the button-less
 * panel or the button panel, sets the message and the OK captions, and stores an optional
 * callback. Button components on the box's children hide the box on click and pass OK or cancel to
 * Receive, which runs the stored callback once. Setting MsgType and enabling the object both
 * re-run ResetButtonPosition, so the visible buttons follow the current type. A button-less
 * message hides itself after MaxTime seconds.
 */
using UnityEngine;

/// <summary>
/// Put on each clickable element of the box, the background included; IsOk decides what Receive is
/// given.
/// </summary>
public class UCommonMessageBoxBtn : MonoBehaviour
{
    public bool IsBackGround = false;
    public bool IsOk = false;
    public GameObject parentControl;

    // Use this for initialization
    void Start()
    {
        // Falls back to the direct parent, so a button placed right under the box object needs no
        // wiring.
        if (parentControl == null)
        {
            parentControl = gameObject.transform.parent.gameObject;
        }
    }

    void OnClick()
    {
        if (parentControl != null)
        {
            UCommonMessageBoxTypeA box = parentControl.GetComponent<UCommonMessageBoxTypeA>();
            // A background click only dismisses a button-less message; while OK or cancel buttons
            // are shown, the player has to press one of them.
            if (IsBackGround == true && box.MsgType != UCommonMessageBoxTypeA.eMessageType.Message_NON)
                return;

            // The box is hidden before the callback runs. A callback that opens another message
            // through SendMsg reactivates the object, and that new message is not hidden again
            // afterwards.
            NGUITools.SetActive(parentControl, false);

            if (box != null)
                box.Receive(IsOk);
        }
    }
}

public class UCommonMessageBoxTypeA : MonoBehaviour
{
    /// <summary>
    /// Seconds a Message_NON box stays up before Update hides it; 0 keeps it open until something
    /// else closes it.
    /// </summary>
    public float MaxTime = 2.0f;

    public GameObject BackPanel;
    public GameObject MBOkButton;
    public GameObject MBCancelButton;
    public GameObject OkButton;

    public GameObject MBMessageBox;
    public GameObject EmptyMessageBox;

    public UILabel OKLabel;
    public UILabel MBOKLabel;

    public delegate void OnDelegateEvenHandler(bool isOk);
    private OnDelegateEvenHandler DelegateFunc;

    private eMessageType eMsgType;
    /// <summary>
    /// Every assignment also re-applies button visibility through ResetButtonPosition.
    /// </summary>
    public eMessageType MsgType
    {
        get
        {
            return eMsgType;
        }
        set
        {
            eMsgType = value;
            ResetButtonPosition();
        }
    }

    /// <summary>
    /// Time.time at the last OnEnable; Update measures the auto-close delay from here.
    /// </summary>
    private float RunTime;

    private static UCommonMessageBoxTypeA instance;
    /// <summary>
    /// Finds the box lazily as the "CommonMsgBoxTypeA" child of the "UICommonAnchor" object and
    /// caches it. When the anchor is absent it returns null and searches again on the next call.
    /// </summary>
    public static UCommonMessageBoxTypeA Get
    {
        get
        {
            if (null == instance)
            {
                GameObject go = GameObject.Find("UICommonAnchor");
                if (null != go)
                {
                    GameObject obj = Global.FindChild(go, "CommonMsgBoxTypeA");
                    instance = obj.GetComponent<UCommonMessageBoxTypeA>();
                }
            }
            return instance;
        }
    }

    private void init()
    {

    }

    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Runs once from Awake. It fills in the localized titles and button captions by label name,
    /// inactive labels included, then hides the back panel, both panels and all three buttons.
    /// </summary>
    private void Init()
    {
        UILabel[] labelList = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labelList.Length; i++)
        {
            switch (labelList[i].name)
            {
                case "EmptyMessageBoxTitle":
                    labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_323);
                    break;
                case "MBCancelButtonLabel":
                    labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_15);
                    break;
                case "MBOKButtonLabel":
                    labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_25);
                    break;
                case "MessageBoxTitle":
                    labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_323);
                    break;
                case "OKButtonLabel":
                    labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_25);
                    break;
                default:
                    break;
            }
        }

        NGUITools.SetActive(BackPanel, false);

        NGUITools.SetActive(MBMessageBox, false);
        NGUITools.SetActive(EmptyMessageBox, false);

        NGUITools.SetActive(MBOkButton, false);
        NGUITools.SetActive(MBCancelButton, false);
        NGUITools.SetActive(OkButton, false);
    }

    void Update()
    {
        // Only the button-less message times out; boxes with buttons wait for a click.
        if (MsgType != eMessageType.Message_NON)
            return;

        if (MaxTime == 0.0f)
            return;

        // Example: enabled at Time.time 10 with MaxTime 2, the box hides on the first frame after
        // 12. A SendMsg while the box is already active does not restart this countdown, since
        // RunTime is set only in OnEnable.
        if ((Time.time - RunTime) > MaxTime)
        {
            NGUITools.SetActive(gameObject, false);
        }
    }

    /// <summary>
    /// When the box was hidden, activating gameObject runs OnEnable, which restarts the timer and
    /// applies the buttons of the previous type; the MsgType assignment below then applies the
    /// buttons for the new type.
    /// </summary>
    public void SendMsg(string msg, eMessageType msgType = eMessageType.Message_NON, System.Action<bool> ReceiveFun = null)
    {
        NGUITools.SetActive(BackPanel, true);

        NGUITools.SetActive(gameObject, true);

        GameObject activeBox = null, deActiveBox = null;
        switch (msgType)
        {
            case eMessageType.Message_NON:
                activeBox = EmptyMessageBox;
                deActiveBox = MBMessageBox;
                break;
            case eMessageType.Message_OK:
            case eMessageType.Message_OK_NO:
            case eMessageType.Message_INPUT_OK_NO:
            case eMessageType.Message_OK_NO_SET:
                activeBox = MBMessageBox;
                deActiveBox = EmptyMessageBox;
                break;
        }

        // Message_OK_NO_SET is never stored. It shows the OK/cancel pair of Message_OK_NO but
        // captions both OK buttons with a different table string.
        if(msgType == eMessageType.Message_OK_NO_SET)
        {
            MsgType = eMessageType.Message_OK_NO;
            MBOKLabel.text = Global.GetUITableString(Type_UIText.UI_TEXT_328);
            OKLabel.text = Global.GetUITableString(Type_UIText.UI_TEXT_328);
        } else
        {
            MsgType = msgType;
            MBOKLabel.text = Global.GetUITableString(Type_UIText.UI_TEXT_25);
            OKLabel.text = Global.GetUITableString(Type_UIText.UI_TEXT_25);
        }

        NGUITools.SetActive(activeBox, true);
        NGUITools.SetActive(deActiveBox, false);

        // Each panel needs a child named "Message" with a UILabel; the text goes into whichever
        // panel was just activated.
        UILabel label = activeBox.transform.FindChild("Message").GetComponent<UILabel>();
        Global.UISetLabelText(label, msg);

        // Replaces any earlier callback without calling it, so only the latest SendMsg gets an
        // answer.
        DelegateFunc = (ReceiveFun != null) ? new OnDelegateEvenHandler(ReceiveFun) : null;
    }

    /// <summary>
    /// The callback is cleared only if it is still the same one after it ran. When it calls SendMsg
    /// with a new callback, that new one is kept for the next answer.
    /// </summary>
    public void Receive(bool isOk)
    {
        OnDelegateEvenHandler func = DelegateFunc;

        if (DelegateFunc != null)
        {
            DelegateFunc(isOk);
        }

        if (func == DelegateFunc)
            DelegateFunc = null;
    }

    private void ResetButtonPosition()
    {
        // A button-less message leaves the buttons as they are; Init starts them hidden.
        if (MsgType == eMessageType.Message_NON) //대기 메세지
            return;

        bool MBButtonActive = false;
        bool OkActive = false;
        // Message_OK shows the single OK button, the two OK_NO types show the OK/cancel pair, and
        // any other value hides all three.
        switch (eMsgType)
        {
            case eMessageType.Message_OK:
                OkActive = true;
                break;
            case eMessageType.Message_OK_NO:
                MBButtonActive = true;
                break;
            case eMessageType.Message_INPUT_OK_NO:
                MBButtonActive = true;
                break;
        }
        if (MBOkButton != null)
            NGUITools.SetActive(MBOkButton, MBButtonActive);
        if (MBCancelButton != null)
            NGUITools.SetActive(MBCancelButton, MBButtonActive);
        if (OkButton != null)
            NGUITools.SetActive(OkButton, OkActive);
    }

    private void OnEnable()
    {
        RunTime = Time.time;
        ResetButtonPosition();
    }

    /// <summary>
    /// Message_NON is the button-less, self-closing message; Message_OK_NO_SET is only ever a
    /// SendMsg argument.
    /// </summary>
    public enum eMessageType
    {
        Message_NON,
        Message_OK,
        Message_OK_NO,
        Message_INPUT_OK_NO,
        Message_OK_NO_SET,
    }
}
