/*
 * Shows the artifact equipped in slot SlotIndex as an icon and a background sprite, read from the
 * player's artifact slot data and the artifact table when the component starts. An empty or
 * missing slot clears the icon and shows a default background. An artifact ID with no table row
 * leaves both sprites as they were.
 */
using UnityEngine;
using Protocol;

public class UArtifactSlotItem : MonoBehaviour 
{
    public UISprite ItemSprite;
    public UISprite ItemBGSprite;
    public int SlotIndex;

    void Start()
    {
        Init();
    }
    void Update()
    {

    }
    public void SetInfo()
    {
        ArtifactSlotData Data =  Global.PlayerInfo.GetArtifactSlotData(SlotIndex);
        if (Data == null || Data.ArtifactID == 0)
        {
            Global.UISetSprite(ItemSprite, string.Empty);
            Global.UISetSprite(ItemBGSprite, "Icon_CHWD_BG_L01");
        }
        else if (Data.ArtifactID != 0)
        {
            DBC_Attribute_Artifact DBC_Data = DBC_Attribute_Artifact.GetById(Data.ArtifactID);
            if (DBC_Data != null)
            {
                Global.UISetSprite(ItemSprite, DBC_Data.Icon);
                Global.UISetSprite(ItemBGSprite, DBC_Data.Icon_Base);
            }
        }
        else
        {
            Global.UISetSprite(ItemSprite, string.Empty);
            Global.UISetSprite(ItemBGSprite, "Icon_CHWD_BG_L01");
        }
    }
    public void Init()
    {
        SetInfo();
    }
}
