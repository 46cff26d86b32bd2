/*
 * Drives a step-by-step new-user guide panel: openNewTask marks a guide ID as running and shows
 * its opening text, then callers push steps through setNewTask, setNewTaskButton and
 * SetNewHandSprite, and closeNewTask or a click ends it. Progress for every guide ID lives in the
 * static ntCurrentCheckFlag array, shared by all instances, where 0 is untouched, NT_NEWING is
 * running and NT_END is finished. Step calls are ignored unless they name the current ID and that
 * ID is running, and most also ignore steps lower than currentStep, so a guide only moves forward.
 */
using UnityEngine;
using System.Collections.Generic;

// 신규 유저 가이드 (Prefabs/NewTask/NewtaskPanel, ID 는 DBC_NewTask_Groups)
public class NewTask : MonoBehaviour
{
    // 가이드 타입 (DBC_NewTask_Groups.Type)
    public const int NT_TYPE_NOLIMIT = 0;

    // 가이드 ID
    public const int NT_ID_ROLE_UPLEVEL = 2;
    public const int NT_ID_WEAPON_REFINE = 3;
    public const int NT_IDINDEX_WEAPON_REFINE = 0;     // 무기 강화 가이드 첫 단계
    public const int NT_IDLEVEL_WEAPON_REFINE = 4;     // 무기 강화 가이드가 시작되는 스테이지
    public const int NT_NUM_SCENEEFFECT_LEVEL = 3;

    // 스테이지 번호를 더해서 ID 를 만든다
    public const int NT_TYPEHEAD_INSCENES = 100;
    /// <summary>
    /// With these offsets, stage 4 gives 104, 204 or 304; every resulting ID must stay below 400 to
    /// pass IsValidID.
    /// </summary>
    public const int NT_TYPEHEAD_AFTSCENES = 200;
    public const int NT_TYPEHEAD_INSCENES_EFFECT = 300;

    // 저장 키
    public const string NT_ID_RENAME_SV = "NewTask_Rename";
    public const string NT_IDSV_WEAPON_REFINE = "NewTask_WeaponRefine";

    // 가이드 상태
    public const int NT_NEWING = 1;
    const int NT_END = 2;
    /// <summary>
    /// Indexed by guide ID; a value of NT_END makes openNewTask ignore that ID.
    /// </summary>
    public static int[] ntCurrentCheckFlag = new int[400];

    // 튜토리얼 스테이지에서 잠시 바꾼 캐릭터/무기
    public static int curChangeEquipCharacterID = 0;
    public static int curChangeEquipID = 0;
    public static int objChangeEquipCharacterID = 0;
    public static int objChangeEquipID = 0;
    public static bool isChangeEquipCharacterTalk = false;
    public static bool isSceneEffect = false;

    public static GameObject weapon_panel = null;

    public int currentID = 0;
    public int currentStep = 0;
    public int currentType = 0;

    // 가이드 때 바꾼 캐릭터를 원래대로
    public static void changeRoleByNewTask()
    {
        // The pre-guide character is restored only if one was saved; the weapon ID and talk flag
        // are cleared either way.
        if (curChangeEquipCharacterID != 0)
        {
            Global.PlayerInfo.CharInfoData.EquipCharacterID = curChangeEquipCharacterID;
            Global.AttributeInfo.Selected_Character_Attribute = DBC_Attribute_Char.GetById(curChangeEquipCharacterID);
            curChangeEquipCharacterID = 0;
        }
        curChangeEquipID = 0;
        isChangeEquipCharacterTalk = false;
    }

    public static bool checkNewTaskIDEnableInDBT(int id)
    {
        return IsValidID(id) && DBC_NewTask_Groups.GetById(id) != null;
    }

    static bool IsValidID(int id)
    {
        return id >= 0 && id < ntCurrentCheckFlag.Length;
    }

    public void openNewTask(int id)
    {
        if (IsValidID(id) == false || ntCurrentCheckFlag[id] == NT_END)
            return;

        DBC_NewTask_Groups group = DBC_NewTask_Groups.GetById(id);
        currentID = id;
        currentStep = 0;
        // A missing table row still opens the guide, typed NT_TYPE_NOLIMIT and with empty text.
        currentType = group != null ? group.Type : NT_TYPE_NOLIMIT;
        ntCurrentCheckFlag[id] = NT_NEWING;

        SetTalk(group != null ? group.Context : string.Empty);
        NGUITools.SetActive(gameObject, true);
    }

    public void clearNewTask(int id)
    {
        if (id != currentID)
            return;

        SetNewHandHide();
    }

    // 단계 설명을 보여준다
    public void setNewTask(int id, int step, GameObject target)
    {
        if (id != currentID || IsRunning() == false)
            return;

        currentStep = step;
        NGUITools.SetActive(target, true);

        // Substeps are the rows whose Type equals the guide ID, in table order; a step beyond the
        // list keeps the current text.
        List<DBC_NewTask_Substep> subs = DBC_NewTask_Substep.Select(d => d.Type == id);
        DBC_NewTask_Substep sub = step < subs.Count ? subs[step] : null;
        if (sub != null)
            SetTalk(sub.Ment);
    }

    public void setNewTaskButton(int id, int step, GameObject button)
    {
        // Lower steps are stale calls and are dropped; equal or higher steps advance currentStep.
        if (id != currentID || IsRunning() == false || step < currentStep)
            return;

        // 가이드가 가리키는 버튼은 눌 수 있게 한다
        currentStep = step;
        UIButton uiButton = button != null ? button.GetComponent<UIButton>() : null;
        if (uiButton != null)
            uiButton.isEnabled = true;
    }

    public void SetNewHandSprite(int id, int step, GameObject target, Vector3 position)
    {
        if (id != currentID || IsRunning() == false || step < currentStep)
            return;

        currentStep = step;

        GameObject hand = Global.GetChild(gameObject, "NewHand");
        if (hand != null)
        {
            NGUITools.SetActive(hand, true);
            hand.transform.position = position;
        }
        NGUITools.SetActive(gameObject, true);
    }

    public void SetNewHandHide()
    {
        NGUITools.SetActive(Global.GetChild(gameObject, "NewHand"), false);
    }

    // 가이드 단계를 끝낸다
    public void closeNewTask(int id, int step)
    {
        if (id != currentID || IsRunning() == false || step < currentStep)
            return;

        // Setting step + 1 makes a repeated close of the same step fail the step < currentStep
        // check.
        currentStep = step + 1;
        SetNewHandHide();

        // The two built-in guides finish here: role level-up at step 5 or later, weapon refine at
        // step 8 or later, the latter also saving its done flag.
        if ((id == NT_ID_ROLE_UPLEVEL && step >= 5) || (id == NT_ID_WEAPON_REFINE && step >= NT_IDINDEX_WEAPON_REFINE + 8))
        {
            if (id == NT_ID_WEAPON_REFINE)
                GameDataSerializeManager.SetBool(NT_IDSV_WEAPON_REFINE, true);
            EndTask();
            PopupManager.Get.PopupEventEnd();
        }
    }

    // 가이드 화면을 눌렀다
    public void ClickOper(int type)
    {
        if (IsRunning() == false)
            return;

        // NT_TYPE_NOLIMIT ends any guide; any other type ends only a guide of that same type.
        if (type == NT_TYPE_NOLIMIT || type == currentType)
            EndTask();
    }

    // 대화만 있는 가이드는 화면을 누르면 닫힌다 (NGUI OnClick)
    void OnClick()
    {
        // While the pointing hand is visible, clicks on the panel do nothing.
        GameObject hand = Global.GetChild(gameObject, "NewHand");
        if (hand != null && hand.activeSelf)
            return;

        if (IsRunning())
            ClickOper(currentType);
        else
            NGUITools.SetActive(gameObject, false);

        // A paused game is resumed by any click that gets past the hand check.
        if (Time.timeScale == 0f)
            Time.timeScale = 1f;
    }

    public void SetTempTalk(string talk)
    {
        SetTalk(talk);
        NGUITools.SetActive(gameObject, true);
    }

    bool IsRunning()
    {
        return IsValidID(currentID) && ntCurrentCheckFlag[currentID] == NT_NEWING;
    }

    void EndTask()
    {
        // Marking NT_END keeps openNewTask from starting this ID again.
        if (IsValidID(currentID))
            ntCurrentCheckFlag[currentID] = NT_END;

        SetNewHandHide();
        NGUITools.SetActive(gameObject, false);
    }

    void SetTalk(string talk)
    {
        UILabel label = Global.GetComponet<UILabel>(gameObject, "TalkLabel");
        if (label != null)
            label.text = talk;
    }
}
