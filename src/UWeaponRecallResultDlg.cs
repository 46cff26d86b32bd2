/*
 * Result dialog for a weapon recall. SetInfo shows the waiting view and the background effect for
 * the recall type. ResultRecall or ResultNewRecall then queue weapon ids in WeaponList. A chain of
 * Invoke timers reveals the weapons one by one: ResultDelay shows CurrentWeaponID, and three
 * seconds later CloseDelay either takes the next id through ContinueDelay or closes the dialog and
 * refreshes the inventory grid. A loop sprite spins every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UWeaponRecallResultDlg : MonoBehaviour 
{
    public GameObject ResultDelayObject = null;
    public GameObject ResultSuccesObject = null;
    public GameObject UIEffectObject = null;
    public GameObject UIEffectObject01 = null;
    public GameObject BGEffetType01 = null;
    public GameObject BGEffetType02 = null;
    public GameObject LoopSpriteObject = null;

    private UISprite ResultItemSprite = null;
    private UISprite ItemBGSprite = null;
    private UISprite RankSprite = null;
    private UILabel RatingLabel = null;
    private UILabel ItemNameLabel = null;
    private UILabel DelayMessageLabel = null;
    private TweenAlpha ResultItemSpriteAlpha = null;
    private TweenAlpha BoxSpriteAlpha = null;
    private int CurrentWeaponID = 0;

    List<int> WeaponList = new List<int>();

    /// <summary>
    /// Degrees per second, so 72 gives one full turn every 5 seconds.
    /// </summary>
    float RotateSpeed = 72.0f;
    
	void Awake()
	{
        Init();
	}
	
	void Start()
	{
        
    }
	
	void Update()
	{
        EffectUpdate();
    }

    void EffectUpdate()
    {
        if (null == LoopSpriteObject)
            return;

        // Scaled by deltaTime, so the spin speed does not depend on frame rate.
        LoopSpriteObject.transform.Rotate(0.0f, 0.0f, -RotateSpeed * Time.deltaTime);
    }
    /// <summary>
    /// Every time the dialog is enabled, both views start hidden until SetInfo shows the waiting
    /// view.
    /// </summary>
    void OnEnable()
    {
        NGUITools.SetActive(ResultDelayObject, false);
        NGUITools.SetActive(ResultSuccesObject, false);
    }

    void Init()
    {
        UILabel[] labelList = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labelList.Length; ++i)
        {
            switch (labelList[i].name)
            {
                case "DelayMessageLabel":
                    DelayMessageLabel = labelList[i];
                    break;

                case "RatingLabel":
                    RatingLabel = labelList[i];
                    break;

                case "ItemNameLabel":
                    ItemNameLabel = labelList[i];
                    break;
            }
        }
        UISprite[] spriteList = GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < spriteList.Length; ++i)
        {
            switch (spriteList[i].name)
            {
                case "ResultItemSprite":
                    ResultItemSprite = spriteList[i];
                    break;

                case "ItemBGSprite":
                    ItemBGSprite = spriteList[i];
                    break;

                case "RankSprite":
                    RankSprite = spriteList[i];
                    break;
            }
        }

        // Tweens are matched by object name, so the ResultItemSprite object provides both the
        // sprite and its fade tween.
        TweenAlpha[] TweenList = GetComponentsInChildren<TweenAlpha>(true);

        for( int i = 0; i < TweenList.Length; ++i )
        {
            switch (TweenList[i].name)
            {
                case "ResultItemSprite":
                    ResultItemSpriteAlpha = TweenList[i];
                    break;

                case "BoxSprite":
                    BoxSpriteAlpha = TweenList[i];
                    break;
            }
        }

        NGUITools.SetActive(ResultDelayObject, false);
        NGUITools.SetActive(ResultSuccesObject, false);
        
    }

    public void OnClose()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public void SetInfo( eWeaponRecallType type)
    {
        NGUITools.SetActive(ResultDelayObject, true);
        NGUITools.SetActive(ResultSuccesObject, false);

        switch (type)
        {
            case eWeaponRecallType.TYPE_SYMBOLRECALL:
                NGUITools.SetActive(BGEffetType01, true);
                NGUITools.SetActive(BGEffetType02, false);
                break;
            case eWeaponRecallType.TYPE_ADVANCEDSYMBOLRECALL:
                NGUITools.SetActive(BGEffetType01, false);
                NGUITools.SetActive(BGEffetType02, true);
                break;
        }
    }

    /// <summary>
    /// Works on a copy of the caller's list. The first id goes on screen and the rest wait in the
    /// queue. The list must hold at least one id, because index 0 is read directly.
    /// </summary>
    public void ResultRecall(List<int> weaponList )
    {
        WeaponList = weaponList.ToList();
        CurrentWeaponID = WeaponList[0];
        WeaponList.RemoveAt(0);

        Invoke("ResultDelay", 1.0f);
    }

    /// <summary>
    /// Appends to the queue instead of replacing it. For three weapons, the first shows after 1 s
    /// and each of the others 4 s after the one before (3 s display plus 1 s wait). With no
    /// weapons, the dialog closes after 3 s.
    /// </summary>
    public void ResultNewRecall(List<Protocol.WeaponDetail> weaponList)
    {
        for (int i = 0; i < weaponList.Count; i++)
        {
            WeaponList.Add(weaponList[i].ID);
        }

        if (WeaponList.Count > 0)
        {
            CurrentWeaponID = WeaponList[0];
            WeaponList.RemoveAt(0);

            Invoke("ResultDelay", 1.0f);
        }
        else
        {
            Invoke("CloseDelay", 3.0f);
        }
    }

    void ResultDelay()
    {
        // An unknown id skips the reveal, but CloseDelay is still scheduled below, so the queue
        // keeps moving.
        DBC_Attribute_Weapon item = DBC_Attribute_Weapon.GetById(CurrentWeaponID);
        if( item != null )
        {
            EffectSpawn(item.RankType);

            NGUITools.SetActive(ResultSuccesObject, true);
            NGUITools.SetActive(ResultDelayObject, false);

            // Resetting and then toggling replays both fade tweens from the start for each weapon
            // shown.
            ResultItemSpriteAlpha.ResetToBeginning();
            BoxSpriteAlpha.ResetToBeginning();
            ResultItemSpriteAlpha.Toggle();
            BoxSpriteAlpha.Toggle();


            DBC_Type_WeaponRank weaponRank = DBC_Type_WeaponRank.GetById(item.RankType);
            DBC_Type_Class weaponClass = DBC_Type_Class.GetById(item.UsageClass);
            DBC_Type_WeaponType weaponType = DBC_Type_WeaponType.GetById(item.WeaponType);
            // All three table rows must exist. Otherwise every placeholder is filled with "None".
            if (weaponRank != null && weaponClass != null && weaponType != null )
            {
                Global.UISetLabelText(RatingLabel, string.Format(Global.GetUITableString(Type_UIText.WEAPON_SUMMON_TEXT_02), weaponRank.Name, weaponType.Name, weaponClass.Name));
            }
            else
            {
                Global.UISetLabelText(RatingLabel, string.Format(Global.GetUITableString(Type_UIText.WEAPON_SUMMON_TEXT_02), "None", "None", "None"));
            }
            
            DBC_Type_Weapon weaponList = DBC_Type_Weapon.GetById(item.WeaponSort);
            if (weaponList != null)
            {
                Global.UISetLabelText(ItemNameLabel, string.Format("'{0}'", weaponList.Name));
            }
            else
            {
                Global.UISetLabelText(ItemNameLabel, string.Empty);
            }

            Global.UISetSprite(ResultItemSprite, item.Icon_Name);
            Global.UISetSprite(ItemBGSprite, item.IconBG_Name);

            // Same background-to-badge mapping as the inventory slot, except that Artifact_BG_F
            // maps to Artifact_F here.
            switch (item.IconBG_Name)
            {
                case "Artifact_BG_D":
                    Global.UISetSprite(RankSprite, "Artifact_C");
                    break;
                case "Artifact_BG_C":
                    Global.UISetSprite(RankSprite, "Artifact_B");
                    break;
                case "Artifact_BG_B":
                    Global.UISetSprite(RankSprite, "Artifact_A");
                    break;
                case "Artifact_BG_A":
                    Global.UISetSprite(RankSprite, "Artifact_S");
                    break;
                case "Artifact_BG_F":
                    Global.UISetSprite(RankSprite, "Artifact_F");
                    break;
                default:
                    break;
            }

            Global.PlayerInfo.WeaponBroadcastMessage(item.ID);

            GameSoundManager.Get.Play("UI_ItemSummons", false);
        }

        // Scheduled whether or not the weapon row was found.
        Invoke("CloseDelay", 3.0f);
    }

    void ContinueDelay()
    {
        NGUITools.SetActive(ResultDelayObject, true);
        NGUITools.SetActive(ResultSuccesObject, false);

        Invoke("ResultDelay", 1.0f);
    }

    /// <summary>
    /// While ids remain, takes the next one and shows the waiting view again. When the queue is
    /// empty, clears CurrentWeaponID, hides the dialog and refreshes the lobby's weapon inventory
    /// grid.
    /// </summary>
    void CloseDelay()
    {
        if (WeaponList.Count > 0)
        {
            CurrentWeaponID = WeaponList[0];
            WeaponList.RemoveAt(0);

            ContinueDelay();
        }
        else
        {
            CurrentWeaponID = 0;
            NGUITools.SetActive(gameObject, false);
            SceneLobby Scene = Global.GetLobbyScene();
            if (Scene != null && Scene.CharacterListPanelScript.WeaponScript != null)
            {
                Scene.CharacterListPanelScript.WeaponScript.WeaponInvenScript.WeaponInvenListBox.GetGridHelper().RefreshAll();
            }

        }
        
    }

    private void EffectSpawn(int rank)
    {
        // 1-star and 2-star ranks spawn UIEffectObject01, and every other rank spawns
        // UIEffectObject. Each effect is destroyed after 3 seconds, the same as the display time.
        if (rank == (int)eWeaponRank.WEAPONRANK_1STAR || rank == (int)eWeaponRank.WEAPONRANK_2STAR)
        {
            Object.Destroy(NGUITools.AddChild(this.gameObject, UIEffectObject01), 3.0f);
        }
        else
        {
            Object.Destroy(NGUITools.AddChild(this.gameObject, UIEffectObject), 3.0f);
        }
         
    }
}
