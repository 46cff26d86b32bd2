/*
 * Button that calls a friend's AI companion. It starts hidden, and a click is refused while the
 * player is in special mode as that class or in a skip state. Otherwise it disables itself,
 * records the friend ID in the result, and spawns the AI player prefab. It then configures the
 * prefab with the stored character, weapon and name, and a duration taken from store item 1.
 */
using UnityEngine;

public class UCallFriend : MonoBehaviour {

    public UISprite BackSprite;

    public int AI_Character_ID
    {
        get;
        set;
    }

    public int Weapon_ID
    {
        get;
        set;
    }

    public string Frined_ID
    {
        get;
        set;
    }

    public string Friend_Name
    {
        get;
        set;
    }

    void Awake()
    {
        SetEnable(false);
    }

    /// <summary>
    /// Without BackSprite assigned, nothing changes, so the UIButton and collider keep their
    /// current state.
    /// </summary>
    public void SetEnable(bool is_enable)
    {
        if (BackSprite != null)
        {
            BackSprite.gameObject.SetActive(is_enable);

            UIButton uiBtn = GetComponent<UIButton>();
            if (null != uiBtn)
            {
                uiBtn.enabled = is_enable;
            }

            if (null != collider)
            {
                collider.enabled = is_enable;
            }

            BackSprite.enabled = is_enable;            
        }
    }

    public void OnClick()
    {
        PlayerActor pa = Global.PlayerActor();
        if (null != pa)
        {
            // 기공 사용 중에는 사용 불가
            if (pa.Attribute.Class == (int)Type_Class.Gongkign
                && pa.IsSpecialMode())
                return;

            // 무적상태에서는 소환 불가
            if (pa.MoveSkip || pa.ShotSkip)
                return;
        }
        
        // Disabling first makes the button single-use until SetEnable(true) is called again. The
        // friend ID is recorded even if the prefab fails to load.
        SetEnable(false);

        GameObject objAI = null;
        if (objAI == null)
        {
            string path = "Prefabs/Player/AI_Player";
            objAI = Global.LoadResourceInstance(path);
        }
        
        Global.Result.SetCallFriend(this.Frined_ID);

        if (null == objAI)
            return;

        PlayerAI playerAI = objAI.GetComponent<PlayerAI>();
        playerAI.FriendName = this.Friend_Name;
        playerAI.Friend_Character_Data = DBC_Attribute_Char.GetById(AI_Character_ID);
        playerAI.Weapon_ID = Weapon_ID;
        playerAI.Init();

        DBC_Attribute_StoreItem data = DBC_Attribute_StoreItem.GetById(1);
        if (null != data)
        {
            float artifact = PlayerArtifact.GetValue(
                         Type_Entity.None, Type_Artifact_SkillFactor.FriendTime, data.Contime);

            // Contime plus the artifact bonus is divided by 1000; e.g. 5000 plus 1000 gives an
            // EndTime of 6. Without the store row, EndTime is 3.
            playerAI.EndTime = (data.Contime + artifact) / 1000.0f;
        }
        else
            playerAI.EndTime = 3.0f;
    }
}
