/*
 * Receives comma-separated broadcast messages about other players' item results, stores them in
 * the player's broadcast list and shows a sliding banner. OnReceive parses the fields and, unless
 * the message came from the local user ID, appends and sorts the entry. It then starts the
 * TweenPosition forward if the banner is closed and idle, sets the label text for the message
 * type, and refreshes the lobby list grid. Update counts time once the opening tween has stopped
 * and plays the tween in reverse after more than CloseMessageIgnoreTime seconds. IsTweenPlay
 * treats an enabled tween as still playing.
 */
using UnityEngine;
using System;
using Protocol;

public class UBroadcastMessage : MonoBehaviour 
{
    UILabel MessageLabel;
    TweenPosition TweenScript;

    /// <summary>
    /// Set when the banner starts opening and cleared when the closing tween is started.
    /// </summary>
    bool bOpenMessage = false;

    /// <summary>
    /// Seconds the banner stays visible after the opening tween finishes.
    /// </summary>
    float CloseMessageIgnoreTime = 3f;
    float CloseDeltaTime;

	void Awake()
    {
        Init();

        InitSocket();
    }

	// Use this for initialization
	void Start ()
    {
        
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (bOpenMessage)
        {
            if (false == IsTweenPlay())
            {
                // Example: at 60 frames per second CloseDeltaTime grows by about 0.0167 per frame,
                // so it passes 3 about 180 frames after the tween stops.
                if (CloseMessageIgnoreTime < CloseDeltaTime)
                {
                    if (TweenScript != null)
                    {
                        TweenScript.PlayReverse();
                    }
                    bOpenMessage = false;
                }
                else
                {
                    CloseDeltaTime += Time.deltaTime;
                }
            }
        }
	}

    void InitSocket()
    {

    }
    void Init()
    {
        UILabel[] Labels = gameObject.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < Labels.Length; i++)
        {
            switch (Labels[i].name)
            {
                case "MessageLabel":
                    MessageLabel = Labels[i];
                    break;
                default:
                    break;
            }


        }
        Global.UISetLabelText(MessageLabel, Global.GetUITableString(Type_UIText.UI_TEXT_09));

        TweenScript = GetComponent<TweenPosition>();
        // The tween is disabled so it does not play on load. IsTweenPlay relies on this enabled
        // flag to tell whether a tween is running.
        TweenScript.enabled = false;
    }

    public void OnOpen()
    {

    }
    public void OnReceive(string msg)
    {
        if (false == string.IsNullOrEmpty(msg))
        {
            // Field order is nickname, ID, type, character ID, for example "name,1001,0,5". Fields
            // 1 to 3 are parsed as ints, so the message needs at least four fields.
            string[] Datas = msg.Split(',');

            int nCharID = Convert.ToInt32(Datas[3]);
            int nType = Convert.ToInt32(Datas[2]);
            int nID = Convert.ToInt32(Datas[1]);

            string nickname = string.Empty;

            // The second field is both parsed as the item ID and compared as a string with the
            // local user ID. When they match, nothing is added and nickname stays empty.
            if (Global.PlayerInfo.UserID != Datas[1])
            {
                BroadcastMessageInfo Info = new BroadcastMessageInfo();
                Info.NickName = Datas[0];
                nickname = Datas[0];

                Info.ItemID = nID;
                Info.ItemType = nType;
                Info.CharID = nCharID;
                Global.PlayerInfo.BroadcastMessageList.Add(Info);

                Global.PlayerInfo.SortingBroadcastMessage(Global.PlayerInfo.BroadcastMessageList);
               
            }
            

            if (bOpenMessage == false)
            {
                // A message that arrives while the banner is open or its tween is running does not
                // restart the tween or reset the timer; only the label text changes.
                if (IsTweenPlay() == false)
                {
                    bOpenMessage = true;
                    if (TweenScript != null)
                    {
                        TweenScript.PlayForward();
                        CloseDeltaTime = 0f;
                    }
                }
            }

            // Types other than these three leave the label unchanged.
            switch ((BroadcastMessageType)nType)
            {
                case BroadcastMessageType.BroadcastMessage_Weapon:
                    RecvWeaponBroadcastMessage(nID, nickname);
                    break;
                case BroadcastMessageType.BroadcastMessage_Weapon_Enchant:
                    RecvWeaponBroadcastMessageEnchant(nID, nickname);
                    break;
                case BroadcastMessageType.BroadcastMessage_Artifact_Enchant:
                    RecvArtifactBroadcastMessageEnchant(nID, nickname);
                    break;
            }

            SceneLobby lobby = Global.GetLobbyScene();
            if (lobby != null && lobby.BroadcastMessageListScript != null)
            {
                // The grid is reset to index 0 with the updated count so that the list picks up
                // the new entry.
                lobby.BroadcastMessageListScript.BroadcastMessageListBoxInfo.GetGridHelper().ChangePosition(0, Global.PlayerInfo.GetBroadcastMessageCount());
            }


        }
    }

    void RecvWeaponBroadcastMessage(int id, string NickName)
    {
        // Each lookup is chained, so if any table row is missing the label keeps its previous
        // text.
        DBC_Attribute_Weapon attweap = DBC_Attribute_Weapon.GetById(id);
        if (attweap != null)
        {            
            DBC_Type_WeaponRank typeWeapon = DBC_Type_WeaponRank.GetById(attweap.RankType);
            if (typeWeapon != null)
            {
                DBC_Type_Weapon typeGrade = DBC_Type_Weapon.GetById(attweap.WeaponSort);
                if (typeGrade != null)
                {
                    string message = string.Empty;
                    // Format arguments are the nickname, the rank name and the weapon type name.
                    message = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_68), NickName, typeWeapon.Name, typeGrade.Name);
                    Global.UISetLabelText(MessageLabel, message);
                }
            }
        }
    }
    void RecvWeaponBroadcastMessageEnchant(int id, string NickName)
    {
        DBC_Attribute_Weapon attweap = DBC_Attribute_Weapon.GetById(id);
        if (attweap != null)
        {
            DBC_Type_WeaponGrade typeGrade = DBC_Type_WeaponGrade.GetById(attweap.Grade);
            if (typeGrade != null)
            {
                DBC_Type_Weapon type = DBC_Type_Weapon.GetById(attweap.WeaponSort);
                if (type != null)
                {
                    string message = string.Empty;
                    // The argument order differs from the plain weapon message: nickname, weapon
                    // type name, then grade name.
                    message = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_71), NickName, type.Name, typeGrade.Name);
                    Global.UISetLabelText(MessageLabel, message);
                }
            }
        }
    }
    void RecvArtifactBroadcastMessage(int id, string NickName)
    {

    }
    void RecvArtifactBroadcastMessageEnchant(int id, string NickName)
    {
        DBC_Attribute_Artifact attweap = DBC_Attribute_Artifact.GetById(id);
        if (attweap != null)
        {
            DBC_Type_ArtifactGrade typeGrade = DBC_Type_ArtifactGrade.GetById(attweap.Grade);
            if (typeGrade != null)
            {
                string message = string.Empty;
                // Format arguments are the nickname, the artifact grade name and the artifact
                // name.
                message = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_67), NickName, typeGrade.Name, attweap.Name);
                Global.UISetLabelText(MessageLabel, message);
            }
        }
    }

    public void OnClose(string reason)
    {
        Debug.Log("OnClose Reason : " + reason);
    }
    public void OnErrors(string error)
    {
        Debug.Log("OnError : " + error);
    }

    public void OnTween()
    {

    }

    public bool IsTweenPlay()
    {
        // A missing tween counts as not playing, so open and close checks never block on it.
        if ((TweenScript == null))
            return false;

        if (TweenScript.enabled == true)
        {
            return true;
        }

        return false;
    }


}
