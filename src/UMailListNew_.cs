/*
 * Builds the mailbox list from Global.PlayerInfo.MessageList and tracks which mail is open. Init
 * destroys the previous rows and creates one prefab per message, up to 30. Each row gets its
 * title, age and read mark, and receives its index through UMailListPageItem. OnOpenMailPanel
 * stores the index of the opened mail, so SetMailRead can later mark the same row and the same
 * list entry as read.
 */
using UnityEngine;

public class UMailListNew : MonoBehaviour
{
    public GameObject mailItemPrefab=null;
    public GameObject mailItemParent= null;
    private UMailListItem mailItemScript= null;
    
    public GameObject MailItemPanel;

    private UILabel ItemIsRead = null;
    private UILabel MailDate = null;
    /// <summary>
    /// Rows are kept in creation order, so row i shows MessageList[i]; SetMailRead relies on this.
    /// </summary>
    private BetterList<GameObject> listmail = new BetterList<GameObject>();
    /// <summary>
    /// Index of the mail opened last, used by SetMailRead.
    /// </summary>
    private int m_index=0;


    void Awake()
    {
    }
    void Start()
    {
        NGUITools.SetActive(MailItemPanel, false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init()
    {
        // Clearing first keeps repeated Init calls from stacking duplicate rows.
        Clear();
        Debug.Log("Global.PlayerInfo.MessageList.Count====>" + Global.PlayerInfo.MessageList.Count);
       
          int count=0;
        // Caps the list at 30 rows: 12 messages give 12 rows, and 45 give 30.
        if (Global.PlayerInfo.MessageList.Count <= 30)
        {
            count = Global.PlayerInfo.MessageList.Count;
        }
        else
        {
            count = 30;
        }
       
        for (int i = 0; i < count; i++)
        {


            GameObject go = NGUITools.AddChild(mailItemParent, mailItemPrefab);

            if (null != go)
            {
                listmail.Add(go);

                go.name = mailItemPrefab.name + "_" + i;
                // Rows stack 120 units apart going down, so row 3 sits at y = -360.
                go.transform.localPosition = new Vector3(0, (-120) * i, 0);

                // ItemIsRead and MailDate are class fields that are overwritten for each row. They
                // hold the current row's labels only until the next iteration.
                UILabel[] labelArray = go.GetComponentsInChildren<UILabel>();
                for (int j = 0; j < labelArray.Length; j++)
                {
                    switch (labelArray[j].name)
                    {
                        case "MailTitle":
                            Global.UISetLabelText(labelArray[j], Global.PlayerInfo.MessageList[i].title);
                            break;
                        case "ItemIsRead":
                            ItemIsRead = labelArray[j];
                            break;
                        case "MailDate":
                            MailDate = labelArray[j];
                            break;
                    }
                }
                Global.UISetLabelText(MailDate, GetTheDate(Global.PlayerInfo.MessageList[i].SendTime));

                if (Global.PlayerInfo.MessageList[i].Read == true)
                {
                    // The NGUI color tag shows read mail in red; unread mail uses plain text.
                    string sholder = string.Format("[ff0000]{0}[-]", "已读");
                    Global.UISetLabelText(ItemIsRead, sholder);
                }
                else
                {
                    Global.UISetLabelText(ItemIsRead, "未读");
                }

                // Any attached item switches the row icon to the gift sprite; otherwise the
                // prefab's icon stays.
                if (Global.PlayerInfo.MessageList[i].Items.Count != 0)
                {
                    UISprite[] spriteArray = go.GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < spriteArray.Length; j++)
                    {
                        switch (spriteArray[j].name)
                        {
                            case "MailItemSprite":
                                Global.UISetSprite(spriteArray[j], "Icon_Gift");
                                break;
                        }
                    }
                }

                UMailListPageItem mailItem= go.GetComponent<UMailListPageItem>();
                if (mailItem != null)
                {
                    // The index lets a click on the row open this message. The Index setter
                    // accepts only 0 to 30.
                    mailItem.Index = i;
                }

                NGUITools.SetActive(go, true);
            }
            else
            {
                Debug.Log("mail instantiation is fail!!!");
            }
        }
    }
    public void OnOpenMailPanel(int index)
    {
        m_index = index;
        // MailItemPanel must carry a UMailItemPanel. The panel is filled before it is shown.
        UMailItemPanel item=MailItemPanel.GetComponent<UMailItemPanel>();
        item.ChangePageInfo(index);
        
        NGUITools.SetActive(MailItemPanel, true);
    }

    public void OnClickClose()
    {
        Clear();
        NGUITools.SetActive(this.gameObject, false);
    }
    public void OnClickRecieveAll()
    {
        GameNetSendWrapperManager.Get.SendMessageAcceptAll(string.Empty, false);
       
    }

    void Clear()
    {
        if (listmail.size == 0)
            return;

        foreach (GameObject go in listmail)
            NGUITools.DestroyImmediate(go);

        listmail.Clear();
    }

    public void SetMailRead()
    {
        // m_index must point at a row built by the last Init.
        GameObject go = listmail[m_index];
        if (go == null)
        {
            Debug.Log("not find mail instanate object!");
            return;
        }

        UILabel[] labelArray = go.GetComponentsInChildren<UILabel>();
        for (int j = 0; j < labelArray.Length; j++)
        {
            switch (labelArray[j].name)
            {
                case "ItemIsRead":
                    ItemIsRead = labelArray[j];
                    break;
            }
        }

        string value = string.Format("[ff0000]{0}", "已读");
        if (ItemIsRead != null)
        {
            Global.UISetLabelText(ItemIsRead, value);
        }
        // The shared message list is updated too, so a rebuilt list keeps the read mark.
        Global.PlayerInfo.MessageList[m_index].Read = true;

    }

    private string GetTheDate(System.DateTime date)
    {
        
        // Only whole days count: a mail sent 20 hours ago shows "(今天)", and one sent 30 hours ago
        // shows "(1天前)".
        System.TimeSpan timeSpan = System.DateTime.Now.Subtract(date);

        if (timeSpan.Days == 0)
        {
            return "(今天)";
        }
        else
        {
            return "(" + timeSpan.Days.ToString() + "天前)";
        }
    }
}
