/*
 * One row of the lobby broadcast list, showing who obtained or enchanted which item. Awake finds
 * the child labels and sprites by name and sets the send-button caption. The list calls ChangeInfo
 * with a BroadcastMessageInfo. Unless forceUpdate is set, ChangeInfo skips the work when that same
 * object is already shown. Otherwise it fills the nickname, then the item name, description text
 * and icons from the weapon or artifact table chosen by ItemType, and the character icon from the
 * character table.
 */
using UnityEngine;
using Protocol;

public class UBroadcastMessageItem : MonoBehaviour 
{
    private UILabel ItemNameLabel;
    private UILabel NameLabel;
    private UILabel MessageDescLabel;
    
    private UISprite ItemBGSprite;
    private UISprite ItemSprite;
    private UISprite CharSprite;

    private BroadcastMessageInfo CurrentMessageInfo;

    private SceneLobby SceneLobbyScript;

    // Use this for initialization
	void Awake ()
    {
       Init();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Init()
    {
        UILabel[] Labels = gameObject.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < Labels.Length; i++)
        {
            switch (Labels[i].name)
            {
                case "SendMessageButtonLabel":
                    Labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_100);
                    break;
                case "ItemNameLabel":
                    ItemNameLabel = Labels[i];
                    break;
                case "NameLabel":
                    NameLabel = Labels[i];
                    break;
                case "MessageDescLabel":
                    MessageDescLabel = Labels[i];
                    break;
                default:
                    break;
            }


        }

        // Without the true argument, sprites under inactive children are not found, unlike the
        // labels above.
        UISprite[] Sprites = gameObject.GetComponentsInChildren<UISprite>();
        for (int i = 0; i < Sprites.Length; i++)
        {
            switch (Sprites[i].name)
            {
                case "ItemBGSprite":
                    ItemBGSprite = Sprites[i];
                    break;
                case "ItemSprite":
                    ItemSprite = Sprites[i];
                    break;
                case "CharSprite":
                    CharSprite = Sprites[i];
                    break;
                default:
                    break;
            }
        }
        SceneLobbyScript = Global.GetLobbyScene();
    }
    public void ChangeInfo(BroadcastMessageInfo data, bool forceUpdate)
    {
        if (data == null)
            return;

        if (forceUpdate == false)
        {
            // This is a reference comparison, so a different object with equal contents is still
            // redrawn.
            if (CurrentMessageInfo == data)
                return;
        }

        DBC_Attribute_Char attchar = DBC_Attribute_Char.GetById(data.CharID);
        // The info is stored before the switch, so an unknown ItemType still updates the stored
        // info and the nickname but leaves the item widgets as they were.
        CurrentMessageInfo = data;

        Global.UISetLabelText(NameLabel, CurrentMessageInfo.NickName);
        switch ((BroadcastMessageType)CurrentMessageInfo.ItemType)
        {
            // The weapon and weapon-enchant cases differ only in the description text.
            case BroadcastMessageType.BroadcastMessage_Weapon:
                DBC_Attribute_Weapon attweap = DBC_Attribute_Weapon.GetById(data.ItemID);
                Global.UISetLabelText(ItemNameLabel, attweap.NameKOR);
                Global.UISetLabelText(MessageDescLabel, Global.GetUITableString(Type_UIText.UI_TEXT_101));

                Global.UISetSprite(ItemBGSprite, attweap.IconBG_Name);
                Global.UISetSprite(ItemSprite, attweap.Icon_Name);
                // The character icon is cleared when CharID has no row, so a reused row does not
                // keep the previous character's icon.
                if (attchar != null)
                {
                    Global.UISetSprite(CharSprite, attchar.Icon_Name2);
                }
                else
                {
                    Global.UISetSprite(CharSprite, string.Empty);
                }
                break;
            case BroadcastMessageType.BroadcastMessage_Weapon_Enchant:
                DBC_Attribute_Weapon attweap2 = DBC_Attribute_Weapon.GetById(data.ItemID);
                Global.UISetLabelText(ItemNameLabel, attweap2.NameKOR);
                Global.UISetLabelText(MessageDescLabel, Global.GetUITableString(Type_UIText.UI_TEXT_102));

                Global.UISetSprite(ItemBGSprite, attweap2.IconBG_Name);
                Global.UISetSprite(ItemSprite, attweap2.Icon_Name);
                if (attchar != null)
                {
                    Global.UISetSprite(CharSprite, attchar.Icon_Name2);
                }
                else
                {
                    Global.UISetSprite(CharSprite, string.Empty);
                }
                break;
            case BroadcastMessageType.BroadcastMessage_Artifact_Enchant:
                // Artifacts use Icon_Base as the background and Icon as the foreground, the same
                // pairing as the artifact slot.
                DBC_Attribute_Artifact artifact = DBC_Attribute_Artifact.GetById(data.ItemID);
                Global.UISetLabelText(ItemNameLabel, artifact.Name);
                Global.UISetLabelText(MessageDescLabel, Global.GetUITableString(Type_UIText.UI_TEXT_103));

                Global.UISetSprite(ItemBGSprite, artifact.Icon_Base);
                Global.UISetSprite(ItemSprite, artifact.Icon);
                if (attchar != null)
                {
                    Global.UISetSprite(CharSprite, attchar.Icon_Name2);
                }
                else
                {
                    Global.UISetSprite(CharSprite, string.Empty);
                }
                break;
        }
    }
    public void OnUserInfoButton()
    {
    }
    public void OnSendMessageButton()
    {
    }
    
}
