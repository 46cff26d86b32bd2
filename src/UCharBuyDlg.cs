/*
 * Runs the dialog for buying a character. Awake sets the fixed texts and caches the labels and
 * sprites. SetInfo and OnBuy act only for a character that has attribute data but no server
 * record, and take the price, icon and buy data from the level-1 row of its class. OnBuy sends two
 * names to event store pages and two others to a payment call. For every other character it checks
 * the player's currency and either sends a buy request or shows a shortage message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UCharBuyDlg : MonoBehaviour
{
    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetInfo(ClientCharacterData charData)
    {
        // Kept so that OnBuy acts on the same character.
        CurrentCharData = charData; ;


        if (null != CurrentCharData && null != CurrentCharData.AttributeChar && null == CurrentCharData.ServerCharData)
        {
            int classChar = CurrentCharData.AttributeChar.Class;
            // The level-1 row of the class holds the buy data, whatever level the passed row has.
            DBC_Attribute_Char buyInfo = DBC_Attribute_Char.First(d => d.Level == 1 && d.Class == classChar);

            Global.UISetLabelText(BuyDescLabel, buyInfo.Buy_Benefit);

            DBC_Item price = DBC_Item.GetById(buyInfo.PriceType);
            // The price label and icon are set only if the price item row exists.
            if (null != price)
            {
                Global.UISetLabelText(PriceLabel, buyInfo.Price.ToString());
                Global.UISetSprite(PriceItemSprite, price.Icon);


                // For these two names the price shows as currency text with no item icon,
                // replacing the icon set just above.
                if (buyInfo.Name == "但丁")
                {
                    Global.UISetSprite(PriceItemSprite, string.Empty);
                    Global.UISetLabelText(PriceLabel, "￥" + buyInfo.Price.ToString());
                }


                if (buyInfo.Name == "三藏")
                {
                    Global.UISetSprite(PriceItemSprite, string.Empty);
                    Global.UISetLabelText(PriceLabel, "￥" + buyInfo.Price.ToString());
                }

            }

            Global.UISetSprite(CharSprite, buyInfo.Icon_Name);

        }
    }

    private void Init()
    {
        UILabel[] labelAll = GetComponentsInChildren<UILabel>(true);
        for (Int32 i = 0; i < labelAll.Length; ++i)
        {
            switch (labelAll[i].name)
            {
                case "BuyButtonLabel":
                    labelAll[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_13);
                    break;
                case "CancelButtonLabel":
                    labelAll[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_15);
                    break;
                case "CharBuyDescLabel":
                    labelAll[i].text =  Global.GetUITableString(Type_UIText.UI_TEXT_16);
                    break;
                case "LevelLabel":
                    // The level label is always fixed text.
                    labelAll[i].text = "3";
                    break;
                case "CharBuyDlgTitleLabel":
                    labelAll[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_17);
                    break;
                case "BuyDescLabel":
                    BuyDescLabel = labelAll[i];
                    break;
                case "PriceLabel":
                    PriceLabel = labelAll[i];
                    break;
                default:
                    break;
            }
        }

        UISprite[] spriteAll = GetComponentsInChildren<UISprite>(true);
        for (Int32 i = 0; i < spriteAll.Length; ++i)
        {
            switch (spriteAll[i].name)
            {
                case "CharSprite":
                    CharSprite = spriteAll[i];
                    break;
                case "PriceItemSprite":
                    PriceItemSprite = spriteAll[i];
                    break;
                default:
                    break;
            }
        }
    }

    public void OnClose()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public void OnBuy()
    {
        if (null != CurrentCharData && null != CurrentCharData.AttributeChar && null == CurrentCharData.ServerCharData)
        {
            SceneLobby lobbyScene = Global.GetLobbyScene();
            int classChar = CurrentCharData.AttributeChar.Class;

            DBC_Attribute_Char buyInfo = DBC_Attribute_Char.First(d => d.Level == 1 && d.Class == classChar);
            // Starts as the item granted by the purchase; for most names it is replaced below by
            // the currency item.
            DBC_Item buyChar = DBC_Item.GetById(buyInfo.Buy_Char);

            // Without a lobby scene the store redirect and OnCharBuyDlgOpen are skipped, but the
            // purchase steps below still run.
            if (null != lobbyScene)
            {
                if (buyInfo.Name == "维多利亚")
                {
                    lobbyScene.showEventStoreByType(2);
                    return;
                }
                else if (buyInfo.Name == "白龙")
                {
                    lobbyScene.showEventStoreByType(3);
                    return;
                }
                else
                {
                    lobbyScene.OnCharBuyDlgOpen(CurrentCharData);
                }
            }


            // For the two payment names buyChar stays the granted item, whose ID is sent to
            // payment; for the rest it becomes the currency item that IsBuyItem checks.
            if (buyInfo.Name != "但丁" && buyInfo.Name != "三藏")
            {
                buyChar = DBC_Item.GetById(buyInfo.PriceType);
            }

            if (null != buyChar)
            {
                if (buyInfo.Name == "但丁" || buyInfo.Name == "三藏")
                {
                    SceneLobby lobbyScene2 = Global.GetLobbyScene();
                    lobbyScene2.buyID = buyChar.ID;
                    lobbyScene2.buytype = 3;
                    // Fields are joined with '#' and the price is multiplied by 100; for example,
                    // ID 5001 at price 30 gives "5001#3000#Name#1#Name".
                    string text = buyChar.ID + "#" + buyInfo.Price * 100 + "#" + buyInfo.Name + "#" + 1 + "#" + buyInfo.Name;
                    lobbyScene2.toPay(text);
                    NGUITools.SetActive(gameObject, false);
                    return;
                }

                // If the check passes, the dialog closes and the request sends the Buy_Char ID,
                // not the currency item's ID.
                if (Global.IsBuyItem(buyChar, buyInfo.Price))
                {
                    NGUITools.SetActive(gameObject, false);
                    GameNetSendWrapperManager.Get.SendBuyCharacter(buyInfo.Buy_Char);

                    Dictionary<String, object> eventValue2 = new Dictionary<String, object>();
                    eventValue2.Add("角色" + buyInfo.Name, "点击购买");

                    // Item type 7 logs under the first event name and any other type under the
                    // second.
                    if (buyChar.Item_Type == 7)
                    {
                        TalkingDataGA.OnEvent("金币消耗", eventValue2);
                    }
                    else
                    {
                        TalkingDataGA.OnEvent("钻石消耗", eventValue2);
                    }
                }
                else
                {
                    Global.ItemLackMessageBox(buyChar);
                }
            }
        }
    }

    private UILabel BuyDescLabel = null;
    private UILabel PriceLabel = null;


    private UISprite CharSprite = null;

    private UISprite PriceItemSprite = null;

    private ClientCharacterData CurrentCharData = null;
}
