/*
 * Shows the reward popup for a treasure box and sends claim requests for its star rewards. Start
 * stores the instance in a static field, hides the popup and loads the box tables. setBoxId fills
 * the stage range, the star count and the reward slots for each star from one
 * DBC_TreasureBox_DropItems row. setState shows each star as a claimed marker or as a button,
 * using the shared static state list. The b1, b2 and b3 handlers send a request for the BoxId from
 * the last setBoxId call, and only when that star's state is 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class UMapBoxJL : MonoBehaviour
{
    public static UMapBoxJL UMapBoxJLObj;
    public UILabel guan;
    public UILabel startnum;

    public List<UISprite> Item = new List<UISprite>();
    public List<GameObject> okItem = new List<GameObject>();
    public List<GameObject> buttonItem = new List<GameObject>();
    public List<UILabel> LabelNum = new List<UILabel>();

    private List<DBC_TreasureBox_DropItems> DropList;
    private List<DBC_Attribute_TreasureBox> TreasureBox;

    /// <summary>
    /// Static, so every instance shares it. Index 0 to 2 is star one to three and matches okItem
    /// and buttonItem by position.
    /// </summary>
    public static List<int> state = new List<int>();//0为未完成   1为完成 2为已领取  
    /// <summary>
    /// startone and starttwo are star totals shown against 15. setBoxId picks starttwo for even box
    /// ids and startone for odd ones.
    /// </summary>
    public static int startone = 0;
    public static int starttwo = 0;

    /// <summary>
    /// Stays 1 until setBoxId is called, and is sent as the box id in every claim request.
    /// </summary>
    private int BoxId = 1;

    public int SendSelectBoxId = 0;
    public string[] jianglistr = new string[3];//0 1 2 分别代表三个星  
	// Use this for initialization
	void Start () {
        // The static reference is set before the object is hidden, so other code can reach it
        // while the popup is inactive.
        UMapBoxJLObj = this;
         Global.SetUIActive(this.gameObject, false);
        DropList = DBC_TreasureBox_DropItems.Select();        
        TreasureBox = DBC_Attribute_TreasureBox.Select();   
	}

    public void setBoxId(int id)
    {
        Global.SetUIActive(this.gameObject, true);
        // Each box spans five stages: id 2 gives (2-1)*5+1 = 6 and (2-1)*5+5 = 10, shown as
        // "6-10关".
        guan.text = 
            (id - 1) * 5 + 1 + "-" +
            ((id - 1) * 5 + 5) + "关";
        if (id%2==0)
        {
            startnum.text = starttwo + "/15";
        }
        else
        {
            startnum.text = startone + "/15";
        }

        // Every slot is hidden first, so slots from a box with more rewards do not stay visible.
        foreach (UISprite sprite in Item)
        {
            Global.SetUIActive(sprite.gameObject, false);
        }
        BoxId = id;
        DBC_TreasureBox_DropItems DropBoxItemdbc= DBC_TreasureBox_DropItems.GetById(id);
        // Awards holds one '|' group per star. It must have at least as many groups as Award_Stars
        // has entries, or Award[i] goes out of range.
        string[] Award = DropBoxItemdbc.Awards.Split('|');//分割出每颗.区包含的物品
        string[] Stars = DropBoxItemdbc.Award_Stars.Split(',');//得到每颗星的键值 
        for (int i = 0; i < Stars.Length; i++)//循环每颗星
        {
            string s= Award[i];//得到每颗星包含的物品 
            string[] item = s.Split(';');//分割出每颗星中包含的物品种类
            string jiangli = string.Empty;
            int k = 0;

            foreach (string s2 in item)//循环每颗星包含的物品种类
            {
                string[] death = s2.Split(',');//分割出每种类型中的值            
                // Each star owns three consecutive slots, so entry k of star i uses slot i*3+k;
                // star 1, entry 2 is slot 5. Item and LabelNum need three slots per star, and a
                // star may list at most three entries.
                UISprite sprite= Item[i * 3 + k];
                Global.SetUIActive(sprite.gameObject,true);
                // Each entry is "type,id,count", and the type picks which table supplies the icon
                // and name.
                switch ((Type_Item)(int.Parse(death[0])))
                {
                    case Type_Item.Weapon:
                        DBC_Item Itemdbc= DBC_Item.GetById(int.Parse(death[1]));
                        sprite.spriteName = Itemdbc.Icon;
                        jiangli += Itemdbc.Item_Name;
                        break;
                    case Type_Item.Artifact:
                        DBC_Attribute_Artifact DBC_Attribute_Artifactdbc= DBC_Attribute_Artifact.GetById(int.Parse(death[1]));
                        sprite.spriteName = DBC_Attribute_Artifactdbc.Icon;
                        jiangli += DBC_Attribute_Artifactdbc.Name;
                        break;
                    case Type_Item.Gold:
                        DBC_Item Gold = DBC_Item.GetById(int.Parse(death[1]));
                        sprite.spriteName = Gold.Icon;
                        jiangli += Gold.Item_Name;
                        break;
                    case Type_Item.Crystal:
                        DBC_Item Crystal = DBC_Item.GetById(int.Parse(death[1]));
                        sprite.spriteName = Crystal.Icon;
                        jiangli += Crystal.Item_Name;
                        break;
                }
                // The count is appended even when the type matches no case, and entries are joined
                // with no separator, e.g. "AX1BX500".
                jiangli = jiangli + "X" + death[2];//拼接出每颗括号内文字
                Global.UISetLabelText(LabelNum[i * 3 +k],death[2]);
                k++;
            }
            // jianglistr has three entries, so Award_Stars may list at most three stars.
            jianglistr[i] = jiangli;
        }        
    }

    public void setState()//设置掉状态
    {
        Global.SetUIActive(this.gameObject, true);
        Debug.Log("______");
        // Every marker and button is hidden first, and only indices present in state are turned
        // back on. okItem and buttonItem need at least state.Count entries.
        foreach (GameObject go in okItem)
        {
            Global.SetUIActive(go, false);
        }
        foreach (GameObject go in buttonItem)
        {
            Global.SetUIActive(go, false);
        }
        for (int i = 0; i < state.Count; i++)
        {
            if (state[i] == 2)//已领取
            {
                okItem[i].SetActive(true);
            }
            else
            {
                buttonItem[i].SetActive(true);
                // The button needs a child named "lingqu" with a UISprite. States 0 and 1 pick its
                // sprite; any other value leaves it unchanged.
                Transform tf = buttonItem[i].transform.FindChild("lingqu");
                UISprite txt = tf.GetComponent<UISprite>();
                if (state[i] == 0)
                {
                    txt.spriteName = "hui";
                }
                else if (state[i]==1)
                {
                    txt.spriteName = "bunner";
                }
            }
        }
    }

    public void b1()//第一颗按钮
    {
        // Only state 1 sends a request, so unfinished (0) and claimed (2) stars do nothing. b2 and
        // b3 check index 1 and index 2 the same way.
        if (state[0] != 1)
        {
            return;
        }        
        SendSelectBox(1);
    }

    void SendSelectBox(int star)
    {
        // The star number stays in this public field after sending, so it can be read when the
        // request returns.
        SendSelectBoxId = star;
        Protocol.REQ_TreasureGet SendTreasureGet = new Protocol.REQ_TreasureGet();
        SendTreasureGet.BoxId = BoxId;
        SendTreasureGet.Star = star;
        NetSendManager.Get.Send_SelectBox(SendTreasureGet);        
    }
    public void b2()//第二颗按钮
    {
        if (state[1] !=1)
        {
            return;
        }        
        SendSelectBox(2);        
    }
    public void b3()//第三颗按钮
    {
        if (state[2] != 1)
        {
            return;
        } 
        SendSelectBox(3);
        
    }
    public void CloseMe()
    {
        // Only hides the popup. BoxId and the shown rewards stay until the next setBoxId.
        Global.SetUIActive(this.gameObject, false);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
