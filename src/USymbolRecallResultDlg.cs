/*
 * Plays the result of an artifact summon in timed stages. SetInfo shows the waiting state and
 * picks one of two background effects and delay texts by summon type. ResultRecall stores the
 * artifact ID and schedules ResultDelay after 2 s and CloseDelay after 4 s. ResultDelay shows the
 * result panel, replays the fade tweens, spawns a short-lived effect and fills the icon, rank
 * badge, name, rating and description from the tables. CloseDelay hides the dialog, and Update
 * keeps any assigned background effect spinning.
 */
using UnityEngine;
using System.Collections.Generic;

public class USymbolRecallResultDlg : MonoBehaviour
{
    public GameObject ResultDelayObject;
    public GameObject ResultSuccesObject;

    private UISprite ResultItemSprite;
    private UISprite ItemBGSprite;
    private UISprite RankSprite;
    private TweenAlpha ResultItemSpriteAlpha;
    private TweenAlpha BoxSpriteAlpha;
    private UILabel ItemNameLabel;
    private UILabel DelayMessageLabel; 
    private UILabel RatingLabel;
    private UILabel ItemDescLabel;

    public GameObject UIEffectObject;
    List<GameObject> GradeSprite = new List<GameObject>();
    public GameObject BGEffetType01;
    public GameObject BGEffetType02;
    /// <summary>
    /// Degrees per second, so each background effect turns once every 5 seconds.
    /// </summary>
    private float RotateSpeed = 72.0f;

    /// <summary>
    /// Set by ResultRecall, read by ResultDelay and reset to 0 by CloseDelay.
    /// </summary>
    private int ArtifactID;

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

    #region effect update method
    void EffectUpdate()
    {
        if (BGEffetType01 != null)
            BGEffetType01.transform.Rotate(0f, 0f, -RotateSpeed * Time.deltaTime);
        if (BGEffetType02 != null)
            BGEffetType02.transform.Rotate(0f, 0f, -RotateSpeed * Time.deltaTime);
    }
    #endregion

    void OnEnable()
    {
        // Each activation starts with both the waiting part and the result part hidden until
        // SetInfo runs.
        NGUITools.SetActive(ResultDelayObject, false);
        NGUITools.SetActive(ResultSuccesObject, false);
    }

    //Common
    void Init()
    {
        UILabel[] l = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < l.Length; i++)
        {
            switch (l[i].name)
            {
                case "RatingLabel":
                    RatingLabel = l[i];
                    break;
                case "DelayMessageLabel":
                    DelayMessageLabel = l[i];
                    break;
                case "ItemNameLabel":
                    ItemNameLabel = l[i];
                    break;
                case "ItemDescLabel":
                    ItemDescLabel = l[i];
                    break;
            }
        }

        UISprite[] s = GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < s.Length; i++)
        {
            switch (s[i].name)
            {
                case "ResultItemSprite":
                    ResultItemSprite = s[i];
                    break;
                case "ItemBGSprite":
                    ItemBGSprite = s[i];
                    break;
                case "RankSprite":
                    RankSprite = s[i];
                    break;
            }
        }

        // Tweens are matched by GameObject name, so the fade named ResultItemSprite is the one on
        // the object of that name.
        TweenAlpha[] a = GetComponentsInChildren<TweenAlpha>(true);

        for (int i = 0; i < a.Length; i++)
        {
            switch (a[i].name)
            {
                case "ResultItemSprite":
                    ResultItemSpriteAlpha = a[i];
                    break;
                case "BoxSprite":
                    BoxSpriteAlpha = a[i];
                    break;
            }
        }
    }

    public void OnClose()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public void SetInfo(eSymbolRecallType type)
    {
        NGUITools.SetActive(ResultDelayObject, true);
        NGUITools.SetActive(ResultSuccesObject, false);
        // The delay label receives its text below but stays hidden in this method.
        NGUITools.SetActive(DelayMessageLabel.gameObject, false);
        // Any other summon type leaves the effects and delay text as they were.
        switch(type)
        {
            case eSymbolRecallType.TYPE_SYMBOLRECALL:
                NGUITools.SetActive(BGEffetType01, true);
                NGUITools.SetActive(BGEffetType02, false);
                Global.UISetLabelText(DelayMessageLabel, Global.GetUITableString(Type_UIText.ARTIFACT_NORMALSUMMON_TEXT_02));
                break;
            case eSymbolRecallType.TYPE_ADVANCEDSYMBOLRECALL:
                NGUITools.SetActive(BGEffetType01, false);
                NGUITools.SetActive(BGEffetType02, true);
                Global.UISetLabelText(DelayMessageLabel, Global.GetUITableString(Type_UIText.ARTIFACT_EXPERTSUMMON_TEXT_02));
                break;
        }
    }

    public void ResultRecall(int artifactID)
    {
        ArtifactID = artifactID;
        // With a 2 s reveal and a 4 s close, the result stays on screen for about 2 seconds.
        Invoke("ResultDelay", 2f);
        Invoke("CloseDelay", 4f);
    }

    void ResultDelay()
    {
        DBC_Attribute_Artifact AttributeSymbol = DBC_Attribute_Artifact.GetById(ArtifactID);
        // If no row exists for the ID, nothing is revealed, and CloseDelay still closes the
        // dialog.
        if (AttributeSymbol != null)
        {
            EffectSpawn(AttributeSymbol.Grade);
            NGUITools.SetActive(ResultSuccesObject, true);
            NGUITools.SetActive(ResultDelayObject, false);

            // Resetting each tween before toggling replays the fade from its start state on every
            // reveal.
            ResultItemSpriteAlpha.ResetToBeginning();
            BoxSpriteAlpha.ResetToBeginning();
            ResultItemSpriteAlpha.Toggle();
            BoxSpriteAlpha.Toggle();

            Global.UISetSprite(ResultItemSprite, AttributeSymbol.Icon);
            // Maps the background sprite name to a rank badge: D gives C, C gives B, B gives A, A
            // gives S and F stays F. Any other name leaves the badge unchanged.
            switch (AttributeSymbol.Icon_Base)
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
            }
            Global.UISetSprite(ItemBGSprite, AttributeSymbol.Icon_Base);
            // The displayed name comes from the artifact type table via ArtifactSort, not from the
            // attribute row.
            DBC_Type_Artifact AttributeSymbolType = DBC_Type_Artifact.GetById(AttributeSymbol.ArtifactSort);
            Global.UISetLabelText(ItemNameLabel, string.Format("'{0}'", AttributeSymbolType.Name));
            Global.UISetLabelText(RatingLabel, string.Format(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_39), GradeOption(AttributeSymbol)));
            Global.UISetLabelText(ItemDescLabel, AttributeSymbol.Summons_script);

            GameSoundManager.Get.Play("UI_ItemSummons", false);
        }
    }

    void CloseDelay()
    {
        ArtifactID =0;
        NGUITools.SetActive(gameObject, false);
    }

    string GradeOption(DBC_Attribute_Artifact data)
    {
        // The rating uses the weapon rank table keyed by RankType. A missing row yields an empty
        // string.
        DBC_Type_WeaponRank rankInfo = DBC_Type_WeaponRank.GetById(data.RankType);
        if (rankInfo != null)
            return rankInfo.Name;

        return string.Empty;
    }

    private void EffectSpawn(int grade)
    {
        // The spawned effect is destroyed after 3 seconds, so each reveal creates a fresh copy
        // under this dialog.
        Object.Destroy(NGUITools.AddChild(this.gameObject, UIEffectObject), 3f);
    }
}
