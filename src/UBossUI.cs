/*
 * Drives a boss's health panel. SetEnable shows or hides every child object; when showing, it sets
 * the Portait sprite from ParentBoss's icon name. SetRate splits one health rate across three
 * stacked gauges, HP_1 to HP_3, and passes each segment to whichever gauge animator that child
 * carries.
 */
using UnityEngine;

public class UBossUI : MonoBehaviour {

    public BossActor ParentBoss { get; set; }

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetEnable(bool b)
    {
        for(int i = 0; i < gameObject.transform.childCount; i++ )
        {
            Transform child = gameObject.transform.GetChild(i);
            child.gameObject.SetActive(b);
        }

        if (b)
        {
            // The portrait is refreshed only on enable, and only when the child, ParentBoss and a
            // UISprite are all present.
            GameObject portConObj = Global.GetChild(this.gameObject, "Portait");
            if (null != portConObj)
            {
                BossActor pBoss = this.ParentBoss;
                if (null != pBoss)
                {
                    UISprite sprite = portConObj.GetComponent<UISprite>();
                    if (null != sprite)
                    {
                        sprite.spriteName = pBoss.Attribute_Boss.Icon_Name;
                    }
                }
            }
        }
    }

    public void SetRate(float v)
    {
        GameObject hpCon1 = Global.GetChild(this.gameObject, "HP_1");
        GameObject hpCon2 = Global.GetChild(this.gameObject, "HP_2");
        GameObject hpCon3 = Global.GetChild(this.gameObject, "HP_3");

        // v is tripled and shifted so that HP_1 holds the top third, HP_2 the middle third and
        // HP_3 the bottom third; e.g. v = 0.5 gives HP_1 0, HP_2 0.5 and HP_3 1.
        float val3 = Mathf.Min(1.0f, Mathf.Max(0.0f, (v * 3.0f) - 2.0f));  // 1/3단계
        float val2 = Mathf.Min(1.0f, Mathf.Max(0.0f, (v * 3.0f) - 1.0f));  // 2/3단계
        float val1 = Mathf.Min(1.0f, (v * 3.0f));                          // 3/3단계

        UGaugeDirect gDirect1 = hpCon1.GetComponent<UGaugeDirect>();
        if (null != gDirect1)
        {
            gDirect1.SetGauge(val3);
        }

        UGaugeDirect gDirect2 = hpCon2.GetComponent<UGaugeDirect>();
        if (null != gDirect2)
        {
            gDirect2.SetGauge(val2);
        }

        UGaugeDirect gDirect3 = hpCon3.GetComponent<UGaugeDirect>();
        if (null != gDirect3)
        {
            gDirect3.SetGauge(val1);
        }

        // Both animator types are tried on each child, so a child with either component receives
        // the same segment value.
        UBossGaugeDirect gBDirect1 = hpCon1.GetComponent<UBossGaugeDirect>();
        if (null != gBDirect1)
        {
            gBDirect1.SetGauge(val3);
        }

        UBossGaugeDirect gBDirect2 = hpCon2.GetComponent<UBossGaugeDirect>();
        if (null != gBDirect2)
        {
            gBDirect2.SetGauge(val2);
        }

        UBossGaugeDirect gBDirect3 = hpCon3.GetComponent<UBossGaugeDirect>();
        if (null != gBDirect3)
        {
            gBDirect3.SetGauge(val1);
        }
    }
}
