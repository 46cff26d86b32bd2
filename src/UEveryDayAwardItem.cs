/*
 * Shows one day of a daily reward calendar. Awake caches the day and count labels. SetInfo fills
 * them from the first reward of a DayRewards entry and picks the icon from the table matching its
 * reward type. It then shows the today, past or future state by comparing the day with Global.day.
 * While isDraw is false, Update spins loopSprite, and setDraw switches an item between claimable
 * and claimed afterwards.
 */
using UnityEngine;
using Protocol;

public class UEveryDayAwardItem : MonoBehaviour {
    public GameObject AlreadyTake;
    public GameObject CanTake;
    public GameObject Pass;
    public GameObject lab1;
    public GameObject lab2;
    public GameObject lab3;
    UILabel DayLabel;
    UILabel NumberLabel;
    public GameObject loopSprite;
    public UISprite itemSprite;
    /// <summary>
    /// 72 degrees per second gives one full turn every 5 seconds.
    /// </summary>
    float RotateSpeed = 72f;

    public string spName;
    public int spNumber = 0;
    public bool isToday = false;
    public bool isDraw = false;
    public int Index;

    void Awake() {
        Init();
    }

    void Start() {
    }

    void Update() {
        if (!isDraw) {
            playEffect();
        }
    }

    void playEffect() {
        loopSprite.transform.Rotate(0f, 0f, -RotateSpeed * Time.deltaTime);
    }

    public void SetInfo(DayRewards data) {
        // Days count from 1, so day 1 gives Index 0.
        Index = data.day - 1;
        DayLabel.text = data.day.ToString();

        DBC_Item dbcItem = DBC_Item.GetById(data.rewards[0].RewardItemId);
        int RewardItemId = data.rewards[0].RewardItemId;
        NumberLabel.text = "x" + data.rewards[0].RewardItemCount;

        // Only rewards[0] is used. Pet and artifact rewards take icons from their own tables,
        // gold, weapon and heart rewards use the item table, and other types keep the previous
        // sprite name.
        switch (data.rewards[0].RewardType) {
            case Type_Item.Pet:
                DBC_Attribute_Pet petdata = DBC_Attribute_Pet.GetById(RewardItemId);
                itemSprite.spriteName = petdata.Icon;
                break;
            case Type_Item.Artifact:
                DBC_Attribute_Artifact artifactdata = DBC_Attribute_Artifact.GetById(RewardItemId);
                itemSprite.spriteName = artifactdata.Icon;
                break;
            case Type_Item.Gold:
                DBC_Item golddata = DBC_Item.GetById((RewardItemId));
                itemSprite.spriteName = golddata.Icon;

                break;
            case Type_Item.Weapon:
                DBC_Item wdata = DBC_Item.GetById((RewardItemId));
                itemSprite.spriteName = wdata.Icon;

                break;
            case Type_Item.Heart:
                DBC_Item hedata = DBC_Item.GetById((RewardItemId));
                itemSprite.spriteName = hedata.Icon;

                break;
            default:
                break;
        }

        isDraw = data.isDraw;
        if (data.isDraw) {
            NGUITools.SetActive(AlreadyTake, true);
            NGUITools.SetActive(loopSprite, false);
        } else {
            NGUITools.SetActive(AlreadyTake, false);
        }

        // Today's item records its icon and count in spName and spNumber and raises its UIPanel
        // depth to 13, so the object must carry a UIPanel.
        if (data.day == Global.day) {
            isToday = true;
            spName = itemSprite.spriteName;
            spNumber = data.rewards[0].RewardItemCount;
            NGUITools.SetActive(CanTake, true);
            NGUITools.SetActive(Pass, false);
            NGUITools.SetActive(loopSprite, !data.isDraw);
            UIPanel up = gameObject.GetComponent<UIPanel>();
            up.depth = 13;
        } else if (data.day < Global.day) {
            isToday = false;
            NGUITools.SetActive(CanTake, false);
            NGUITools.SetActive(Pass, true);
            NGUITools.SetActive(loopSprite, false);
        } else if (data.day > Global.day) {
            isToday = false;
            NGUITools.SetActive(CanTake, false);
            // Future days also hide AlreadyTake, even when isDraw is true.
            NGUITools.SetActive(AlreadyTake, false);
            NGUITools.SetActive(Pass, false);
            NGUITools.SetActive(loopSprite, false);
        }
    }

    /// <summary>
    /// Unlike SetInfo, this shows CanTake whenever isDraw is false, whatever the day.
    /// </summary>
    public void setDraw(bool isDraw) {
        this.isDraw = isDraw;
        NGUITools.SetActive(loopSprite, !isDraw);
        NGUITools.SetActive(CanTake, !isDraw);
        NGUITools.SetActive(AlreadyTake, isDraw);
    }

    void Init( ) {
        UILabel[] labelList = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labelList.Length; ++i) {
            switch (labelList[i].name) {
                case "DayLabel":{
                    DayLabel = labelList[i];
                    break;
                }
                case "NumberLabel":{
                    NumberLabel = labelList[i];
                    break;
                }
            }
        }
    }
}
