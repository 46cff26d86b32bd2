/*
 * Binds a toggle to the player's auto-attack flag: it restores the saved per-user choice at start,
 * saves each change on click, and sets its label from the UI string table.
 */
using UnityEngine;
using System;

public class UAutoAttackBtn : MonoBehaviour {

    private bool IsInit = false;

	// Use this for initialization
	void Start () {
        Init();
	}

    // 게임시작;
    public void Init()
    {
        NGUITools.SetActive(this.gameObject, true);
        // Update calls Init again every frame until both the toggle and the player actor exist, so
        // setup waits for the player to appear.
        IsInit = false;

        // Defaults to on when nothing has been saved for this user.
        bool check = GameDataSerializeManager.GetBoolUserID("AutoAttack", true);
        UIToggle t = this.GetComponent<UIToggle>();
        if (null != t && Global.PlayerActor() != null)
        {
            // 저장된 데이터에 따라 온오프 설정;
            t.value = check;

            IsInit = true;
            Global.PlayerActor().AutoAttack = check;
        }            

        UILabel[] l = this.GetComponentsInChildren<UILabel>( true );
        for (int i = 0; i < l.Length; i++)
        {
            switch (l[i].name)
            {
                case "AutoAttackLabel":
                    {
                        l[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_303);
                        break;
                    }
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (IsInit == false)
            Init();        
	}

    void OnClick()
    {
        UIToggle t = this.GetComponent<UIToggle>();
        if (null != t)
        {
            Global.PlayerActor().AutoAttack = t.value;
            GameDataSerializeManager.SetBoolUserID("AutoAttack", Global.PlayerActor().AutoAttack);
        }
    }
}
