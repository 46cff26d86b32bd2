/*
 * Drives one page of mail rows. Awake pairs each object in MailListObject with its UMailListItem.
 * ChangeInfo shows as many rows as the page has message ids and passes each row its matching
 * message. OnClickMail asks the UMailListNew on the object named "MailListPanel" to open the mail
 * at Index.
 */
using UnityEngine;
using System.Collections.Generic;

public class UMailListPageItem : MonoBehaviour
{
    public MessagePageInfo CurrentPageData { get; set; }         // 실제 화면에 출력되는 데이터
    public List<GameObject> MailListObject;
    private GameObject MailListPanel;
    private List<UMailListItem> MailScriptList = new List<UMailListItem>();

    private int index=0;

    public int Index
    {
        get { return index; }
        // Values outside 0 to 30 are ignored and the previous index is kept.
        set
        {
            if (value >= 0 && value <= 30)
                index = value;
        }
    }
    void Awake()
    {
       Init();
    }

    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeInfo(MessagePageInfo data)
    {
        if (data == null)
            return;

        if (CurrentPageData == data)
            return;

        CurrentPageData = data;

        // Rows past the page's message count are hidden; with 3 ids and 5 rows, rows 3 and 4 are
        // hidden.
        for(int i = 0; i < MailListObject.Count; i++)        
        {
            if(i < CurrentPageData.MessageDataList.Count)
            {
                NGUITools.SetActive(MailListObject[i], true);
                Protocol.MessageData msgdata = Global.PlayerInfo.GetMessageData(CurrentPageData.MessageDataList[i]);
                // If an id has no message, its row stays visible with its previous content.
                if(msgdata != null)
                {
                	MailScriptList[i].ChangeInfo(msgdata); 
                }
            }
            else
            {
                NGUITools.SetActive(MailListObject[i], false);
            }
        }
    }

     void Init()
     {
         // Looked up once by name in Awake. If it is not found then, OnClickMail does nothing.
         MailListPanel = GameObject.Find("MailListPanel");
         for(int i = 0; i < MailListObject.Count; i++)
         {
             MailScriptList.Add(MailListObject[i].GetComponent<UMailListItem>());
         }
     }
     public void OnClickMail()
     {
         if(MailListPanel!=null)
         {
             Debug.Log("can OnClickMail click!");
             UMailListNew item= MailListPanel.GetComponent<UMailListNew>();
             item.OnOpenMailPanel(index);
         }
     }
}
