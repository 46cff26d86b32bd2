/*
 * Fills the draw panel's four cost displays from ticket counts and lottery price rows. Start calls
 * Init, which caches labels and sprites by child name and then calls SetInfo, so these references
 * stay null until Start has run. For each of the four draw kinds, SetInfo checks the matching
 * ticket count. With tickets it shows one price row's icon and the count as "xN"; without tickets
 * it shows a paired price row's icon and price. SetInfo is public and can be called again to
 * refresh the display after counts change.
 */
using UnityEngine;
using Protocol;

public class UDrawPanel : MonoBehaviour {
    UISprite AdvancedWeaponItemSprite;
    UISprite WeaponRecallItemSprite;
    UISprite AdvancedSymbolItemSprite;
    UISprite SymbolRecallItemSprite;

    UILabel   AdvancedPriceLabel;
    UILabel   WeaponPriceLabel;
    UILabel   SymbolPriceLabel;
    UILabel   SymbolRatingLabel;
    // Use this for initialization
    void Start () {
        Init();
    }
    
    // Update is called once per frame
    void Update () {
    }
    void Init( ) {
        UILabel[] labelList = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labelList.Length; ++i) {
            switch (labelList[i].name){
                case "AdvancedPriceLabel":{
                        AdvancedPriceLabel = labelList[i];
                    } break;
                case "WeaponPriceLabel":{
                        WeaponPriceLabel = labelList[i];
                    } break;
                case "SymbolPriceLabel":{
                        SymbolPriceLabel = labelList[i];
                    } break;
                case "SymbolRatingLabel":{
                        SymbolRatingLabel = labelList[i];
                    } break;
            }
        }

        UISprite[] spriteList = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < spriteList.Length; ++i) {
            switch (spriteList[i].name){
                case "AdvancedWeaponItemSprite":{
                        AdvancedWeaponItemSprite = spriteList[i];
                    } break;
                case "WeaponRecallItemSprite":{
                        WeaponRecallItemSprite = spriteList[i];
                    } break;
                case "AdvancedSymbolItemSprite":{
                        AdvancedSymbolItemSprite = spriteList[i];
                    } break;
                case "SymbolRecallItemSprite":{
                        SymbolRecallItemSprite = spriteList[i];
                    } break;
            }
        }

        SetInfo();
    }

    /// <summary>
    /// Price row pairs, ticket case first: 8/7 for the weapon draw, 10/9 for the advanced weapon
    /// draw, 2/1 for the symbol draw and 4/3 for the advanced symbol draw. Each icon comes from the
    /// item whose ID is the row's PriceType.
    /// </summary>
    public void SetInfo() {


        if (Global.PlayerInfo.UserInfoData.NormalWeaponTicket > 0) {
            DBC_Lottery_Price priceData = DBC_Lottery_Price.GetById(8);
            if (priceData != null) {
                DBC_Item dbcItem = DBC_Item.GetById(priceData.PriceType);
                if (dbcItem != null) {
                    Global.UISetSprite(WeaponRecallItemSprite, dbcItem.Icon);
                }

                // With 3 normal weapon tickets the label reads "x3"; this branch does not show the
                // row's Price value.
                string stringTicket = string.Format("x{0}", Global.PlayerInfo.UserInfoData.NormalWeaponTicket);
                Global.UISetLabelText(WeaponPriceLabel, stringTicket);
            }
        } else {
            DBC_Lottery_Price priceData = DBC_Lottery_Price.GetById(7);
            if (priceData != null ) {
                DBC_Item dbcItem = DBC_Item.GetById(priceData.PriceType);
                if (dbcItem != null) {
                    Global.UISetSprite(WeaponRecallItemSprite, dbcItem.Icon);
                }
                // Without tickets the row's Price number is shown as plain digits, with no "x"
                // prefix.
                Global.UISetLabelText(WeaponPriceLabel, priceData.Price.ToString());
            }
        }

        if (Global.PlayerInfo.UserInfoData.RareWeaponTicket > 0) {
            DBC_Lottery_Price priceData = DBC_Lottery_Price.GetById(10);
            if (priceData != null) {
                DBC_Item dbcItem = DBC_Item.GetById(priceData.PriceType);
                if (dbcItem != null) {
                    Global.UISetSprite(AdvancedWeaponItemSprite, dbcItem.Icon);
                }
                string stringTicket = string.Format("x{0}", Global.PlayerInfo.UserInfoData.RareWeaponTicket);
                Global.UISetLabelText(AdvancedPriceLabel, stringTicket);
            }
        } else {
            DBC_Lottery_Price priceData = DBC_Lottery_Price.GetById(9);
            if (priceData != null) {
                DBC_Item dbcItem = DBC_Item.GetById(priceData.PriceType);
                if (dbcItem != null) {
                    Global.UISetSprite(AdvancedWeaponItemSprite, dbcItem.Icon);
                }
                Global.UISetLabelText(AdvancedPriceLabel, priceData.Price.ToString());
            }
        }

        // The two symbol blocks use the price row directly, so rows 1 to 4 must be present in the
        // table.
        if (Global.PlayerInfo.UserInfoData.NormalArtifactTicket > 0) {
            DBC_Lottery_Price priceData = DBC_Lottery_Price.GetById(2);
            DBC_Item dbcItem = DBC_Item.GetById(priceData.PriceType);
            if (dbcItem != null) {
                Global.UISetSprite(SymbolRecallItemSprite, dbcItem.Icon);
            }

            string stringTicket = string.Format("x{0}", Global.PlayerInfo.UserInfoData.NormalArtifactTicket);
            Global.UISetLabelText(SymbolPriceLabel, stringTicket);
        } else {
            DBC_Lottery_Price priceData = DBC_Lottery_Price.GetById(1);
            DBC_Item dbcItem = DBC_Item.GetById(priceData.PriceType);
            if (dbcItem != null) {
                Global.UISetSprite(SymbolRecallItemSprite, dbcItem.Icon);
            }
            Global.UISetLabelText(SymbolPriceLabel, priceData.Price.ToString());
        }

        if (Global.PlayerInfo.UserInfoData.RareArtifactTicket > 0) {
            DBC_Lottery_Price priceData = DBC_Lottery_Price.GetById(4);
            DBC_Item dbcItem = DBC_Item.GetById(priceData.PriceType);
            if (dbcItem != null) {
                Global.UISetSprite(AdvancedSymbolItemSprite, dbcItem.Icon);
            }

            string stringTicket = string.Format("x{0}", Global.PlayerInfo.UserInfoData.RareArtifactTicket);
            // The advanced symbol cost goes to SymbolRatingLabel, the fourth label cached in Init.
            Global.UISetLabelText(SymbolRatingLabel, stringTicket);
        } else {
            DBC_Lottery_Price priceData = DBC_Lottery_Price.GetById(3);
            DBC_Item dbcItem = DBC_Item.GetById(priceData.PriceType);
            if (dbcItem != null) {
                Global.UISetSprite(AdvancedSymbolItemSprite, dbcItem.Icon);
            }
            Global.UISetLabelText(SymbolRatingLabel, priceData.Price.ToString());
        }
    }

    public void OnClose(){
        NGUITools.SetActive(gameObject, false);
    }
}
