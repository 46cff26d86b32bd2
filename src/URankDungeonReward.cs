/*
 * Shows a list of dungeon rank rewards and adds currency rewards to the player's local totals. On
 * Awake, Init walks the child labels and sprites, fills fixed text from the UI text table and
 * caches named widgets. SetInfo then creates one reward row under the grid for each entry and
 * fills its icon, count and name from the data table that matches the reward type. For gold, heart
 * and crystal it also adds the count to the player's stored values, then refreshes the top bar.
 * OnCloseButton only hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class URankDungeonReward : MonoBehaviour
{
    UILabel ItemCountLabel;
    UILabel ItemNameLabel;
    UILabel RankLabel;

    UISprite ItemSprite;

    public GameObject RewardItemObject;
    public GameObject RewardOtherObject;
    /// <summary>
    /// Set in the inspector; every row SetInfo creates is parented under this grid, so it must be
    /// assigned before SetInfo runs.
    /// </summary>
    public UIGrid grid = null;

    /// <summary>
    /// Init runs here once per component, when the object first becomes active.
    /// </summary>
    void Awake()
    {
        Init();
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Init()
    {
        // Passing true includes inactive children, so labels under hidden sub-objects are still
        // found; matching is by GameObject name, and a name that appears twice leaves the last
        // match cached.
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labels.Length; ++i)
        {
            switch (labels[i].name)
            {
                case "OKLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_142);//"确定";
                    break;
                case "RankDungeonRewardTitleLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_143);// "报酬";
                    break;
                case "OtherItemLabel":
                    labels[i].text = string.Empty;
                    break;
                case "ItemCountLabel":
                    ItemCountLabel = labels[i];
                    break;
                case "ItemNameLabel":
                    ItemNameLabel = labels[i];
                    break;
                case "RankLabel":
                    RankLabel = labels[i];
                    break;

            }
        }

        // The same name lookup for sprites; only the child named ItemSprite is kept.
        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < sprites.Length; ++i)
        {
            switch (sprites[i].name)
            {

                case "ItemSprite":
                    ItemSprite = sprites[i];
                    break;

            }
        }
    }

    /// <summary>
    /// A null list does nothing, not even the top-bar refresh, while an empty list adds no rows but
    /// still calls UpdateTopInfo.
    /// </summary>
    public void SetInfo(int rank, int grade,List<SignRewardItem> reward)
    {
        if (reward != null)
        {
            for (int i = 0; i < reward.Count; ++i)
            {
                // Loads the row prefab from Resources on every pass and adds a new instance under
                // the grid, so three rewards give three rows; rows from an earlier SetInfo call
                // stay under the grid.
                GameObject rewardObject = NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("UI/Lobby/RankDungeonRewardItem"));

                // Each row needs children named ItemSprite, ItemCountLabel and ItemNameLabel; they
                // are looked up by name in the new instance, not taken from the fields cached in
                // Init.
                UISprite rewardSprite = Global.GetChild(rewardObject, "ItemSprite").GetComponent<UISprite>();
                UILabel rewardCountLabel = Global.GetChild(rewardObject, "ItemCountLabel").GetComponent<UILabel>();
                UILabel rewardNameLabel = Global.GetChild(rewardObject, "ItemNameLabel").GetComponent<UILabel>();

                // Each case reads a different table and field: pets and artifacts use Icon and
                // Name, weapons use Icon_Name and NameKOR, and gold, heart and crystal share the
                // item table's Icon and Item_Name.
                switch (reward[i].RewardType)
                {
                    case Type_Item.Pet:
                        {
                            DBC_Attribute_Pet p = DBC_Attribute_Pet.GetById(reward[i].RewardItemId);
                            
                            rewardSprite.spriteName = p.Icon;

                            rewardCountLabel.text = reward[i].RewardItemCount.ToString();

                            rewardNameLabel.text = p.Name;

                            // Resizes the sprite to the new icon's native size once the sprite
                            // name has changed.
                            rewardSprite.MakePixelPerfect();
                            break;
                        }
                    case Type_Item.Artifact:
                        {
                            DBC_Attribute_Artifact a = DBC_Attribute_Artifact.GetById(reward[i].RewardItemId);
                            rewardSprite.spriteName = a.Icon;
                            rewardCountLabel.text = reward[i].RewardItemCount.ToString();
                            rewardNameLabel.text = a.Name;
                            rewardSprite.MakePixelPerfect();
                            break;
                        }
                    case Type_Item.Gold:
                        {
                            DBC_Item item = DBC_Item.GetById(reward[i].RewardItemId);
                            // Besides being displayed, gold, heart and crystal rewards are added
                            // to the player's local counters: 500 gold on a player holding 1200
                            // leaves 1700, shown after the refresh below.
                            Global.PlayerInfo.UserInfoData.Gold += reward[i].RewardItemCount;
                            rewardSprite.spriteName = item.Icon;
                            rewardCountLabel.text = reward[i].RewardItemCount.ToString();
                            rewardNameLabel.text = item.Item_Name;
                            rewardSprite.MakePixelPerfect();
                            break;
                        }
                    case Type_Item.Weapon:
                        {
                            DBC_Attribute_Weapon w = DBC_Attribute_Weapon.GetById(reward[i].RewardItemId);
                            rewardSprite.spriteName = w.Icon_Name;
                            rewardCountLabel.text = reward[i].RewardItemCount.ToString();
                            rewardNameLabel.text = w.NameKOR;
                            rewardSprite.MakePixelPerfect();
                            break;
                        }
                    case Type_Item.Heart:
                        {
                            DBC_Item item = DBC_Item.GetById(reward[i].RewardItemId);
                            Global.PlayerInfo.UserInfoData.Heart += reward[i].RewardItemCount;
                            rewardSprite.spriteName = item.Icon;
                            rewardCountLabel.text = reward[i].RewardItemCount.ToString();
                            rewardNameLabel.text = item.Item_Name;
                            rewardSprite.MakePixelPerfect();
                            break;
                        }
                    case Type_Item.Crystal:
                        {
                            DBC_Item item = DBC_Item.GetById(reward[i].RewardItemId);
                            Global.PlayerInfo.UserInfoData.Crystal += reward[i].RewardItemCount;
                            rewardSprite.spriteName = item.Icon;
                            rewardCountLabel.text = reward[i].RewardItemCount.ToString();
                            rewardNameLabel.text = item.Item_Name;
                            rewardSprite.MakePixelPerfect();
                            break;
                        }
                    // Other reward types still get a row, which keeps whatever the prefab shows by
                    // default.
                    default:
                        break;
                }
                // Asks the grid to lay out its children again on its next update, so the new row
                // gets a position.
                grid.repositionNow = true;
            }

            // Refreshes the top information bar once after the loop so the currency changes made
            // above appear.
            GameManager.Get.UpdateTopInfo();
        }
    }

    public void OnCloseButton()
    {
        // Only deactivates the panel; the reward rows under the grid are left in place.
        NGUITools.SetActive(gameObject, false);
    }
}
