/*
 * Updates the player HUD. UpdatePoint pushes the current gold and score from Global.Result into
 * labels. UpdateGauge sets the HP gauge and changes the portrait face by health band. InitGauge
 * and InitPortrait prepare the gauge and up to three portraits. In special mode, InitPortrait
 * fills extra slots first from the classes SpecialMng reports, then from owned characters of other
 * classes. It avoids repeats through one shared class list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UCharacterPoint : MonoBehaviour {

    public GameObject[] Portrait_List = new GameObject[3];

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    // 스코어, 코인 값 갱신
    public void UpdatePoint()
    {
        // Labels are matched by GameObject name, so only labels named Gold or Score are updated,
        // and renaming them in the scene stops their updates.
        UILabel[] uiLabels = GetComponentsInChildren<UILabel>();
        foreach (UILabel label in uiLabels )
        {            
            switch (label.name)
            {
                case "Gold":
                {
                    UTextDirect uiText = label.gameObject.GetComponent<UTextDirect>();
                    if (null != uiText)
                    {
                        uiText.SetValue(Global.Result.GetCurrentGold());
                    }                     
                }
                break;

                case "Score":
                {
                    UTextDirect uiText = label.gameObject.GetComponent<UTextDirect>();
                    if (null != uiText)
                    {
                        uiText.SetValue(Global.Result.GetCurrentScore());
                    }
                }
                break;
            }
        }           
    }

    // 캐릭터 초상화 초기화
    public void InitPortrait()
    {
        PlayerActor pa = Global.PlayerActor();
        if (null == pa)
            return;        

        for (int i = 0; i < 3; i++)
        {
            NGUITools.SetActive(Portrait_List[i], false);
        }

        if (null == GameStageManager.Get.SpecialMng)
        {
            NGUITools.SetActive(Portrait_List[0], true);
            NGUITools.SetActive(Portrait_List[1], false);
            NGUITools.SetActive(Portrait_List[2], false);

            UISprite sprite = Portrait_List[0].GetComponent<UISprite>();
            if (null == sprite)
                return;

            sprite.spriteName = pa.Attribute.Icon + "1";
        }
        else
        {
            // Count caps the filled slots at the number of owned characters, at most 3.
            int count = Mathf.Min(3, Global.PlayerInfo.CharInfoData.CharDataList.Count);
            
            for (int i = 0; i < 3; i++)
            {
                NGUITools.SetActive(Portrait_List[i], true);

                UISprite sprite = Portrait_List[i].GetComponent<UISprite>();
                if (null != sprite)
                {
                    sprite.spriteName = string.Empty;
                }
            }

            UISprite sprite0 = Portrait_List[0].GetComponent<UISprite>();
            if (null == sprite0)
                return;

            sprite0.spriteName = pa.Attribute.Icon + "1";

            List<Type_Class> t = new List<Type_Class>();            
            t.Clear();

            // special is UseCount minus one; e.g. a UseCount of 3 reads two entries from
            // GetUseClass, each shown with suffix 4.
            int special = GameStageManager.Get.SpecialMng.UseCount()-1;
            for(int i=0; i<special; i++)
            {
                List<Type_Class> list = GameStageManager.Get.SpecialMng.GetUseClass();
                DBC_Type_Class pData = DBC_Type_Class.GetById((int)list[i]);
                t.Add(list[i]);

                // With 2 characters every entry goes to slot 1. With 3 or more, the first entry
                // goes to slot 2 and later ones to slot 1. With 1 or fewer, slot 0 is overwritten.
                int n = 0;
                if (count == 2)
                {
                    n = 1;
                }
                else if (count >= 3)
                {
                    if (i == 0)
                    {
                        n = 2;
                    }
                    else
                    {                        
                        n = 1;
                    }
                }

                if (null != pData)
                {                    
                    sprite0 = Portrait_List[n].GetComponent<UISprite>();
                    if (null != sprite0)
                    {
                        sprite0.spriteName = pData.Name_Ref + "4";
                    }
                }
            }

            // Remaining slots come from owned characters: e.g. count 3 and special 1 gives max 1,
            // so slot 1 is filled here after slot 2 took the special class.
            int max = count - (special+1);
            for (int i = 0; i < max; i++)
            {
                // 같은 캐릭터 패스
                foreach (var chr in Global.PlayerInfo.CharInfoData.CharDataList)
                {
                    ClientCharacterData data = Global.PlayerInfo.GetClientCharacterDataID(chr.Key);
                    // Characters of the player's class, or of a class already placed, are skipped.
                    // The first other one fills the slot and is added to t, so later slots get
                    // different classes.
                    if (data.AttributeChar.Class == pa.Attribute.Class)
                        continue;

                    Type_Class pClass = (Type_Class)data.AttributeChar.Class;
                    if (t.Contains(pClass))
                        continue;

                    if (null != data)
                    {
                        sprite0 = Portrait_List[i+1].GetComponent<UISprite>();
                        if (null != sprite0)
                        {                            
                            sprite0.spriteName = data.AttributeChar.Icon + "1";
                        }

                        t.Add((Type_Class)data.AttributeChar.Class);
                        break;
                    }
                }
            }
        }
    }

    // 체력 비율에 따라 초상화 변경
    void SetPortrait(float rate)
    {
        PlayerActor pa = Global.PlayerActor();
        if (null == pa)
            return;

        GameObject portConObj = Global.GetChild(this.gameObject, "Portrait");
        if (null == portConObj)
            return;

        UISprite portSprite = portConObj.GetComponent<UISprite>();
        if (null == portSprite)
            return;

        // Rates above 0.5 show face 1, above 0.2 face 2, above 0 face 3, and 0 or less face 4;
        // e.g. a rate of 0.3 appends 2 to the icon name.
        int index = 1;
        string speciName = pa.Attribute.Icon;

        if (rate > 0.5f)
        {
            index = 1;
        }
        else if (rate <= 0.5f && rate > 0.2f)
        {
            index = 2;
        }
        else if (rate <= 0.2f && rate > 0.0f)
        {
            index = 3;
        }
        else
        {
            index = 4;
        }
        speciName += index.ToString();

        // The sprite name is assigned only when it changes, so repeated gauge updates in the same
        // band leave it as is.
        if (false == portSprite.spriteName.Equals(speciName))
        {
            portSprite.spriteName = speciName;
        }
    }
    
    // 게이지 갱신
    public void UpdateGauge(float rate)
    {
        GameObject gaugeCon = Global.GetChild(this.gameObject, "HP");
        if (null == gaugeCon)
            return;

        UGaugeDirect gDirect = gaugeCon.GetComponent<UGaugeDirect>();
        if (null == gDirect)
            return;

        // The portrait updates only when the HP child and its UGaugeDirect exist, because both
        // early returns skip SetPortrait.
        gDirect.SetGauge(rate);

        SetPortrait(rate);
    }

    // 게이지바 초기화
    public void InitGauge(bool bAdd)
    {
        GameObject gaugeCon = Global.GetChild(this.gameObject, "HP");
        if (null == gaugeCon)
            return;

        // With artifact at 100, f is 1 and the x scale is unchanged. Each call multiplies the
        // current scale, so any other value would compound across calls.
        float artifact = 100.0f;

        float f = artifact / 100f;
        var t = gaugeCon.transform.localScale;
        t.x = t.x * f;
        gaugeCon.transform.localScale = t;
        
        UISlider slider = gaugeCon.GetComponent<UISlider>();
        if (null == slider)
            return;

        // bAdd swaps the slider's foreground to another gauge sprite; false leaves the current
        // sprite.
        if (bAdd)
        {
            UISprite gaugeSpr = slider.foregroundWidget.gameObject.GetComponent<UISprite>();
            if (null != gaugeSpr)
            {
                gaugeSpr.spriteName = "Gauge_Life_Energy_n04";
            }
        }
    }
}
