/*
 * Lobby panel that hosts the broadcast message list and slides open and closed with a
 * TweenPosition. Awake looks up the label, the tween and the button states, then hands
 * OnUpdateList to the list box so that it can fill each row. Start positions the list at index 0
 * with the current message count, and Update drives the list box each frame. The down and up
 * buttons play the tween forward or in reverse, and OnTween swaps which of the two buttons is
 * visible according to the tween direction.
 */
using UnityEngine;
using Protocol;

public class UBroadcastMessageList : MonoBehaviour
{
    public UnityEngine.GameObject DownButtonObject;
    public UnityEngine.GameObject UpButtonObject;
	
    public UBroadcastMessageListBox BroadcastMessageListBoxInfo;

    private TweenPosition TweenScript;


    private UILabel ShowOptionButtonLabel;
    
    void Awake()
    {
        Init();
        BroadcastMessageListBoxInfo.Init(OnUpdateList);
    }

    // Use this for initialization
    void Start()
    {
        BroadcastMessageListBoxInfo.ChangeItemPosition(0, Global.PlayerInfo.GetBroadcastMessageCount());
    }
    /// <summary>
    /// Returns false when the index has no message or the row object lacks UBroadcastMessageItem,
    /// and true after the row has been filled.
    /// </summary>
    private bool OnUpdateList(int index, GameObject itemObject, bool forceUpdate)
    {
        BroadcastMessageInfo Data = Global.PlayerInfo.GetBroadcastMessageData(index);
        if (Data == null)
            return false;

        UBroadcastMessageItem MessageItem = itemObject.GetComponent<UBroadcastMessageItem>();

        if (MessageItem == null)
            return false;

        MessageItem.ChangeInfo(Data, forceUpdate);

        return true;
    }
    // Update is called once per frame
    void Update()
    {
        BroadcastMessageListBoxInfo.Update();
    }
    void Init() // 일회성 정보 초기화
    {
        UILabel[] Labels = gameObject.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < Labels.Length; i++)
        {
            switch (Labels[i].name)
            {
                case "ShowOptionButtonLabel":
                    ShowOptionButtonLabel = Labels[i];
                    break;
                default:
                    break;
            }
        }
        TweenScript = GetComponent<TweenPosition>();
        TweenScript.enabled = false;
        // The initial state shows only the down button.
        NGUITools.SetActive(DownButtonObject, true);
        NGUITools.SetActive(UpButtonObject, false);
    }
    public void OnDownButton()
    {
        // Presses are ignored while the tween is enabled, so a slide cannot be reversed partway
        // through.
        if (false == IsTweenPlay())
        {
            if (TweenScript != null)
            {
                TweenScript.PlayForward();
            }
        }
    }
    public void OnUpButton()
    {
        if (false == IsTweenPlay())
        {
            if (TweenScript != null)
            {
                TweenScript.PlayReverse();
            }
        }

    }

    /// <summary>
    /// After a forward play the up button is shown and the down button hidden; after a reverse
    /// play, the opposite.
    /// </summary>
    public void OnTween() // Event Call
    {
        if (TweenScript == null)
            return;
        if (TweenScript.direction == AnimationOrTween.Direction.Forward)
        {
            NGUITools.SetActive(DownButtonObject, false);
            NGUITools.SetActive(UpButtonObject, true);
        }
        else
        {
            NGUITools.SetActive(DownButtonObject, true);
            NGUITools.SetActive(UpButtonObject, false);
        }
    }

    public bool IsTweenPlay()
    {
        if ((TweenScript == null))
            return false;

        if (TweenScript.enabled == true)
        {
            return true;
        }

        return false;
    }

    public void OnFriendShowOption()
    {
        // This is the same reset to index 0 with the current count that OnReceive performs on the
        // banner side.
        BroadcastMessageListBoxInfo.GetGridHelper().ChangePosition(0, Global.PlayerInfo.GetBroadcastMessageCount());
    }
}
