/*
 * Spins the assigned effect sprite clockwise and, at Awake, fills the child label named NameLabel
 * with a table string.
 */
using UnityEngine;
using Protocol;

public class UDesignTablePatch : MonoBehaviour {

    public GameObject EffctSprite;
    float RotateSpeed = 360f;

    void Awake() {
        Init();
    }

    void Start() {
    }

    void Update() {
        if (null == EffctSprite) 
            return;

        // At 360 scaled by deltaTime/10 the sprite turns 36 degrees per second, one full turn
        // every 10 seconds; the negative z angle makes it turn clockwise.
        EffctSprite.gameObject.transform.Rotate(0f, 0f, -RotateSpeed * (Time.deltaTime / 10.0f));

    }

    void Init( ) {
        UILabel[] labelList = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labelList.Length; ++i) {
            switch (labelList[i].name){
                case "NameLabel":{
                        labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_19);
                    } break;
            }
        }
    }



}
