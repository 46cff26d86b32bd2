/*
 * Shows one mail message in a detail panel. ChangePageInfo reads the message at an index of
 * Global.PlayerInfo.MessageList, fills in its title and body, and adds one icon per attachment
 * under parentObj in two rows. The created icons are kept in listAttachment so the two button
 * handlers can destroy them before hiding the panel; otherwise icons from earlier messages would
 * stay under parentObj. OnClickClose sends an accept request only for messages with no items.
 * GetAttachment sends true for those and false for messages with items. ChangePageInfo must run
 * before either handler, because both read mailItemData.
 */
using UnityEngine;
using Protocol;

public class UMailItemPanel : MonoBehaviour
{
    private UILabel mailContent;
    private UILabel RecvLabel;
    private UILabel MailListDescLabel;
    public GameObject parentObj;
    public GameObject attachmentPrefab;
    /// <summary>
    /// Holds whichever attachment the loop read last. It is overwritten per item rather than kept
    /// as per-message state.
    /// </summary>
    private Annex attachment = new Annex();
    /// <summary>
    /// Owns the icon objects created for the current message. Both closing paths empty it.
    /// </summary>
    private BetterList<GameObject> listAttachment = new BetterList<GameObject>();
    MessageData mailItemData;
    void Awake()
    {

    }

    void Init()
    {
        // The true argument also finds labels under inactive children. Awake is empty, so this
        // lookup happens each time ChangePageInfo runs.
        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            switch (labels[i].name)
            {
                case "mailContent":
                    {
                        mailContent = labels[i];
                    }
                    break;
                case "RecvLabel":
                    {
                        RecvLabel = labels[i];
                    }
                    break;
                case "MailListDescLabel":
                    {
                        MailListDescLabel = labels[i];
                    }
                    break;
            }
        }
    }

    public void ChangePageInfo(int index)
    {
        // Init runs on every call so the label fields are set before they are written below.
        Init();
        Debug.Log("ChangePageInfo==========>" + index);
        Debug.Log("ChangePageInfo==========>" + Global.PlayerInfo.MessageList.Count);
        // The chosen message is kept in a field because OnClickClose and GetAttachment use it
        // later.
        mailItemData = Global.PlayerInfo.MessageList[index];
        if (mailItemData == null)
        {
            Debug.Log("mail item data is null!");
            return;
        }
        Global.UISetLabelText(MailListDescLabel, mailItemData.title);
        string message = mailItemData.Message;
        // A null or empty body is shown as an empty label, clearing any text from the previous
        // message.
        if (!string.IsNullOrEmpty(message))
        {
            Global.UISetLabelText(mailContent, message);
        }
        else
        {
            Global.UISetLabelText(mailContent, string.Empty);
        }
        // With no items, RecvLabel gets one fixed text and no icons are made. The early return
        // skips the attachment loop entirely.
        if (mailItemData.Items.Count == 0)
        {
            Global.UISetLabelText(RecvLabel, "关闭");
            Debug.Log("attachment is null!");
            return;
        }
        else
        {
            // With items, RecvLabel gets the other fixed text.
            Global.UISetLabelText(RecvLabel, "领取");
            for (int i = 0; i < mailItemData.Items.Count; i++)
            {
                // Each ItemID is looked up first in DBC_Item and then in DBC_Attribute_Weapon. An
                // ID found in neither table gets no icon, but i still advances, so its layout slot
                // stays empty.
                attachment = mailItemData.Items[i];

                if (attachment != null)
                {
                    DBC_Item template = DBC_Item.GetById(attachment.ItemID);
                    if (template != null)
                    {
                        GameObject attachmentObj = NGUITools.AddChild(parentObj, attachmentPrefab);
                        if (attachmentObj)
                        {
                            listAttachment.Add(attachmentObj);
                            attachmentObj.name = attachmentPrefab.name+i;
                            // Items 0 to 4 form the top row at y = -20 with x = 60, 160, 260, 360,
                            // 460. Later items go to y = -130 with x = 60 + (i - 4) * 100, so item
                            // 5 sits at x = 160 and item 6 at x = 260.
                            if (i < 5)
                            {
                                attachmentObj.transform.localPosition = new Vector3(60 + i * 100, -20, 0);
                            }
                            else
                            {
                                attachmentObj.transform.localPosition = new Vector3(60 + (i - 4) * 100, -130, 0);
                            }
                            UISprite icon = attachmentObj.GetComponent<UISprite>();
                            // The prefab must have a child named "AttachmentCount" that carries a
                            // UILabel. The count is shown as "+N", for example "+3".
                            Transform countTransform = attachmentObj.transform.FindChild("AttachmentCount");
                            UILabel countlabel = countTransform.GetComponent<UILabel>();
                            Global.UISetLabelText(countlabel, "+" + attachment.ItemCount.ToString());
                            // Icon2 is preferred. Icon is used when Icon2 is null or empty.
                            if (!string.IsNullOrEmpty(template.Icon2))
                            {
                                Global.UISetSprite(icon, template.Icon2);
                                Global.UISetSprite(icon, template.Icon2);
                            }
                            else
                            {
                                Global.UISetSprite(icon, template.Icon);
                                Global.UISetSprite(icon, template.Icon);
                            }
                        }
                    }
                    else
                    {
                        DBC_Attribute_Weapon weaponTemplate = DBC_Attribute_Weapon.GetById(attachment.ItemID);
                        if (weaponTemplate != null)
                        {
                            GameObject attachmentObj = NGUITools.AddChild(parentObj, attachmentPrefab);
                            if (attachmentObj)
                            {
                                listAttachment.Add(attachmentObj);
                                attachmentObj.name = attachmentPrefab.name + i;
                                if (i < 5)
                                {
                                    attachmentObj.transform.localPosition = new Vector3(60 + i * 100, -20, 0);
                                }
                                else
                                {
                                    attachmentObj.transform.localPosition = new Vector3(60 + (i - 4) * 100, -130, 0);
                                }
                                UISprite icon = attachmentObj.GetComponent<UISprite>();
                                Transform countTransform = attachmentObj.transform.FindChild("AttachmentCount");
                                UILabel countlabel = countTransform.GetComponent<UILabel>();
                                Global.UISetLabelText(countlabel, "+" + attachment.ItemCount.ToString());
                                // Weapon icons prefer Icon_Name and use IconBG_Name when it is
                                // empty.
                                if (!string.IsNullOrEmpty(weaponTemplate.Icon_Name))
                                {
                                    Global.UISetSprite(icon, weaponTemplate.Icon_Name);
                                    Global.UISetSprite(icon, weaponTemplate.Icon_Name);
                                }
                                else
                                {
                                    Global.UISetSprite(icon, weaponTemplate.IconBG_Name);
                                    Global.UISetSprite(icon, weaponTemplate.IconBG_Name);
                                }
                            }
                        }
                    }
                }

            }
        }


    }

    public void OnClickClose()
    {
        // A message with items is closed without any request, so it stays claimable.
        if (mailItemData.Items.Count == 0)
        {
            GameNetSendWrapperManager.Get.SendMessageAccept(mailItemData.Id, true);
        }
        foreach (GameObject item in listAttachment)
        {
            NGUITools.Destroy(item);
        }
        listAttachment.Clear();
        NGUITools.SetActive(this.gameObject, false);
    }

    public void GetAttachment()
    {
        // Messages without items are accepted with true and the panel is hidden. No icons exist to
        // destroy for them.
        if (mailItemData.Items.Count == 0)
        {
            GameNetSendWrapperManager.Get.SendMessageAccept(mailItemData.Id, true);
            NGUITools.SetActive(this.gameObject, false);
        }
        else
        {
            // For messages with items, false is sent. Then UMailList.Init runs on the lobby's mail
            // list, which resets its localized labels and clears its page-dot text.
            GameNetSendWrapperManager.Get.SendMessageAccept(mailItemData.Id, false);
            SceneLobby scene = Global.GetLobbyScene();
            if (scene != null)
            {
                scene.MailListPanelScript.Init();
            }
            foreach (GameObject item in listAttachment)
            {
                NGUITools.Destroy(item);
            }
            listAttachment.Clear();
            NGUITools.SetActive(this.gameObject, false);
        }
    }
}
