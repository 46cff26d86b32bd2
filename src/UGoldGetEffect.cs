/*
 * Flies a picked-up in-game item from where it spawned to its HUD counter and applies its reward
 * on arrival. Init picks the HUD child under UIGameRoot by item type and records the start and
 * target positions. Update moves the object along a lerp with a sine hump over 0.5 s. On arrival
 * it credits gold, score, runes, the special gauge, a summon key or an event item through
 * Global.Result, then hands itself to the particle manager. Types aimed at the Rune counter switch
 * its sprite to ShopBox1_open while flying and to ShopBox1 on arrival.
 */
using UnityEngine;
using Protocol;

public class UGoldGetEffect : MonoBehaviour {

    DBC_Attribute_IngameItem _Item_Data;
    public DBC_Attribute_IngameItem Item_Data
    {
        get { return _Item_Data; }
        set { _Item_Data = value; }
    }

    /// <summary>
    /// The flight counts as finished once elapsed time reaches this value.
    /// </summary>
    float Travel_Time = 0.5f;

    bool bInit = false;

    float Elasped_Time = 0.0f;

    Vector3 Start_Position;
    Vector3 TargetPosition;


    GameObject Target_Object;

    Type_Item  Item_Type;

	// Use this for initialization
	void Start () {
	}

    // Update is called once per frame
    void Update()
    {
        if (false == bInit)
            return;

        // smoothDeltaTime is a smoothed, scaled frame time, so the flight follows the game's time
        // scale.
        Elasped_Time += Time.smoothDeltaTime;
        // Lerp clamps its fraction, so past arrival the base position stays on the target.
        Vector3 newPosition = Vector3.Lerp(Start_Position, TargetPosition, Elasped_Time / Travel_Time);
        // The sine term peaks halfway through. At 0.25 s the fraction is 0.5 and sin(0.5π) = 1,
        // which adds 0 to x, since Vector3.up.x is 0, and 0.5 to y. The hump returns to zero at
        // both ends.
        newPosition.x += Vector3.up.x * Mathf.Sin(Mathf.Clamp01(Elasped_Time / Travel_Time) * Mathf.PI);
        newPosition.y += Vector3.up.y * Mathf.Sin(Mathf.Clamp01(Elasped_Time / Travel_Time) * Mathf.PI) / 2;

        this.transform.position = newPosition;
        if (Elasped_Time >= Travel_Time)
        {
            // The reward is chosen by item type on the frame the flight ends.
            if (Type_Item.Gold == Item_Type)
            {
                Global.Result.GoldItemPlus(Item_Data.ID);
            }
            else if (Type_Item.ScoreJewel == Item_Type ||
                    Type_Item.Rune_Red == Item_Type ||
                    Type_Item.Rune_Green == Item_Type ||
                    Type_Item.Rune_Blue == Item_Type ||
                    Type_Item.Rune_Grey == Item_Type ||
                    Type_Item.Rune_Purple == Item_Type
                    || Type_Item.Rune_Gold == Item_Type)
            {
                Global.Result.ScoreItemPlus(Item_Data.ID);

                // Coloured runes, unlike the score jewel, also add to the rune tally by their
                // numeric type and set the Rune HUD sprite to ShopBox1.
                if (Type_Item.ScoreJewel != Item_Type)
                {
                    Global.Result.RunePlue((int)Item_Type);
                    GameObject root = GameObject.Find("UIGameRoot");
                    if (null == root)
                        return;

                    GameObject tmpObjcet = Global.GetChild(root, "Rune");
                    if (null == tmpObjcet)
                        return;
                    UISprite spr = tmpObjcet.GetComponent<UISprite>();
                    if (null != spr)
                    {
                        spr.spriteName = "ShopBox1";
                    }
                }
            }
            else if(Type_Item.SpecailBall == Item_Type)
            {
                // Special balls fill the gauge only outside special mode, with one IncreaseGauge
                // call per point of Get_Value; a value of 3 adds three steps.
                if (false == Global.PlayerActor().IsSpecialMode())
                {
                    USpecialGauge sg = Target_Object.GetComponent<USpecialGauge>();
                    if (null != sg)
                    {
                        for (int i = 0;i < Item_Data.Get_Value;i++)
                            sg.IncreaseGauge();
                    }
                }
            }
            else if (Item_Type == Type_Item.SummonKey)
            {
                Global.Result.AddKeyCount();
            }
            else if (Item_Type == Type_Item.Event_Bubble)
            {
                Global.Result.AddEventItem();
            }
            else
            {
                // Any remaining type goes to the rune tally by its numeric type, with no score
                // added.
                Global.Result.RunePlue((int)Item_Type);
                GameObject root = GameObject.Find("UIGameRoot");
                if (null == root)
                    return;

                GameObject tmpObjcet = Global.GetChild(root, "Rune");
                if (null == tmpObjcet)
                    return;
                UISprite spr = tmpObjcet.GetComponent<UISprite>();
                if (null != spr)
                {
                    spr.spriteName = "ShopBox1";
                }
            }

            bInit = false;

            // After despawning, bInit is false, so Update stays idle until Init is called again.
            GameParticleManager.Get.Despawner(gameObject);
        }
        else if (Item_Type != Type_Item.Gold
                        && Item_Type != Type_Item.ScoreJewel
                        && Item_Type != Type_Item.SpecailBall
                        && Item_Type != Type_Item.SummonKey
                        && Item_Type != Type_Item.Event_Bubble
                        )
        {
            // Checked every flying frame, so if another arrival sets the Rune sprite back to
            // ShopBox1, it reopens on the next frame.
            GameObject root = GameObject.Find("UIGameRoot");
            if (null == root)
                return;

            GameObject tmpObjcet = Global.GetChild(root, "Rune");
            if (null == tmpObjcet)
                return;
            UISprite spr = tmpObjcet.GetComponent<UISprite>();
            if (null != spr)
            {
                if (false == spr.spriteName.Equals("ShopBox1_open"))
                {
                    spr.spriteName = ("ShopBox1_open");                    
                }
            }
        }
    }

    public void Init(DBC_Attribute_IngameItem item)
    {
        Item_Data = item;
        Item_Type = (Type_Item)item.Item_Type;
        bInit = true;

        //여기서 타겟 오브젝트를 결정한다.
        GameObject root = GameObject.Find("UIGameRoot");
        if (null == root)
            return;

        string strName = string.Empty;
        // Each type flies to a named HUD child; for example, a SummonKey goes to Portrait and
        // Rune_Red goes to Rune.
        if (Type_Item.Gold == Item_Type)
        {
            strName = "Gold";
        }
        else if (Type_Item.ScoreJewel == Item_Type)
        {
            strName = "Score";            
        }
        else if(Type_Item.SpecailBall == Item_Type)
        {
            strName = "SpecialGauge";
        }
        else if (Item_Type == Type_Item.SummonKey || Item_Type == Type_Item.Event_Bubble)
        {
            strName = "Portrait";
        }
        else
        {
            strName = "Rune";
        }
        
        GameObject tmpObjcet = Global.GetChild(root, strName);

        // Without the target child, Init returns before the start and target positions are set.
        if (null == tmpObjcet)
            return;

        Target_Object = tmpObjcet;

        if (Item_Type != Type_Item.Gold
            && Item_Type != Type_Item.ScoreJewel
            && Item_Type != Type_Item.SpecailBall
            && Item_Type != Type_Item.SummonKey
            && Item_Type != Type_Item.Event_Bubble
            )
        {
            UISprite spr = tmpObjcet.GetComponent<UISprite>();
            if (null != spr)
            {
                spr.spriteName = ("ShopBox1_open");
            }
        }
        else if (Item_Type == Type_Item.SpecailBall)
        {
            USpecialGauge sg = tmpObjcet.GetComponent<USpecialGauge>();
            if ( null != sg )
            {
                // A special ball flies to the empty slot GetEmpty returns when there is one, and
                // to the gauge object otherwise.
                GameObject ob = sg.GetEmpty();
                if (null != ob)
                {
                    tmpObjcet = ob;
                }
            }
        }
        
        // The clock and start point are reset here, so an object reused through Init starts a
        // fresh 0.5 s flight from where it now sits.
        Elasped_Time = 0.0f;
        Start_Position = this.transform.position;
        TargetPosition = tmpObjcet.transform.position;
    }
}
