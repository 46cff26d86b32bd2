/*
 * Shows one selectable row of the artifact list. SetInfo fills the grade, count, name, background
 * and icon from the artifact data, and shows an equip marker when any equipped slot holds the same
 * artifact table ID. OnSelect sends the stored artifact back to the owning list. Init caches the
 * named child widgets in Awake, before SetInfo runs.
 */
using UnityEngine;

public class USymbolMolderSelectListItem : MonoBehaviour {
    public GameObject EquipSpriteObject;

    private ClientArtifactData CurrentArtifactData;
    private USymbolMolderSelectList Owner;

    private UILabel GradeLabel;
    private UILabel ItemNameLabel;
    private UILabel ItemCountLabel;
    
    private UISprite BG;
    private UISprite ItemSprite;

    void Awake()
    {
        Init();
    }

    void Start()
    {
    }

    void Update()
    {

    }


    public void SetInfo(ClientArtifactData data, USymbolMolderSelectList owner)
    {
        // The owner is stored before the null check. With null data, the fields and widgets stay
        // as they were, and OnSelect does nothing while CurrentArtifactData is null.
        Owner = owner;
        if (data == null)
            return;
        CurrentArtifactData = data;

        DBC_Type_ArtifactGrade GradeInfo = DBC_Type_ArtifactGrade.GetById(CurrentArtifactData.AttributeArtifact.Grade);
        // If no grade row exists, the grade label keeps its previous text.
        if (GradeInfo != null)
            Global.UISetLabelText(GradeLabel, string.Format(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_39), GradeInfo.Name));

        // The count is shown only when it is positive; otherwise the label is cleared.
        if (CurrentArtifactData.ServerArtifactData != null && CurrentArtifactData.ServerArtifactData.Count > 0)
        {
            Global.UISetLabelText(ItemCountLabel, CurrentArtifactData.ServerArtifactData.Count.ToString());
        }
        else
        {
            Global.UISetLabelText(ItemCountLabel, string.Empty);
        }
        Global.UISetLabelText(ItemNameLabel, CurrentArtifactData.AttributeArtifact.Name);
        Global.UISetSprite(BG, CurrentArtifactData.AttributeArtifact.Icon_Base);
        Global.UISetSprite(ItemSprite, CurrentArtifactData.AttributeArtifact.Icon);

        bool IsEquip = false;
        // Scans every equip slot, skipping slots whose ArtifactID is 0 or less. Matching is by
        // table ID, not UID, so any row of the same artifact type shows the marker.
        for (int i = 0; i < Global.PlayerInfo.ArtifactInfoData.SlotList.Count; i++)
        {
            if (Global.PlayerInfo.ArtifactInfoData.SlotList[i].ArtifactID > 0)
            {
                if (CurrentArtifactData.AttributeArtifact.ID == Global.PlayerInfo.ArtifactInfoData.SlotList[i].ArtifactID)
                {
                    IsEquip = true;
                }
            }
        }

        if (IsEquip)
            NGUITools.SetActive(EquipSpriteObject, true);
        else
            NGUITools.SetActive(EquipSpriteObject, false);
        
    }

    void Init()
    {
        UILabel[] l = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < l.Length; i++)
        {
            switch (l[i].name)
            {
                case "SelectButtonLabel":
                    l[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_01);
                    break;
                case "GradeLabel":
                    GradeLabel = l[i];
                    break;
                case "ItemNameLabel":
                    ItemNameLabel = l[i];
                    break;
                case "ItemCountLabel":
                    ItemCountLabel = l[i];
                    break;
            }
        }

        UISprite[] s = GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < s.Length; i++)
        {
            switch (s[i].name)
            {
                case "BG":
                    BG = s[i];
                    break;
                case "ItemSprite":
                    ItemSprite = s[i];
                    break;
            }
        }
    }

    public void OnSelect()
    {
        if (CurrentArtifactData != null)
        {
            // Forwards to the owning list, which decides whether the artifact can be used.
            Owner.OnSelectItem(CurrentArtifactData);
        }
    }
}
