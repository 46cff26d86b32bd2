/*
 * Sets up the frame rate, resolution and local design tables at startup, then hides itself at once
 * and calls CGEnd. CGEnd marks the first-game tutorial, fixes the stage, weapon and character by
 * ID, and switches to the game frame's loading scene. OnPass makes the same switch.
 */
using UnityEngine;
using System.Collections.Generic;

public class UCG : MonoBehaviour
{
    public UIButton btnPass;

    private float time = 0f;

    // Use this for initialization
    void Awake()
    {
        // Unity ignores targetFrameRate while vSync is on, so vSync is turned off first.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 40;
        Global.InitResolution();
    }

    // Use this for initialization
    void Start()
    {
        NGUITools.SetActive(gameObject, false);
        // The tables must be loaded before CGEnd, which looks up weapon and character rows by ID.
        Global.InitLocalDesignTable();

        CGEnd();
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void CGEnd()
    {

        Global.FirstGameTutorial = true;

        Global.PlayerInfo.CurrentStageID = 11000;
        Global.AttributeInfo.Player_Weapon = DBC_Attribute_Weapon.GetById(4171);
        Global.AttributeInfo.Selected_Character_Attribute = DBC_Attribute_Char.GetById(1101);

        GameFrameManager.Get.ChangeFrame(global::eFrame.FRAME_GAME, global::eScene.SCENE_LOAD);
        
            
    }

    public void OnPass()
    {
        CGEnd();

        Dictionary<string, object> eventValue = new Dictionary<string, object>();
        eventValue.Add("动画", "跳过动画");
    }

}
