/*
 * Positions a stage-start UI element and replays its TweenPosition from the start. Awake records
 * the layout position; when GameStageManager has a SpecialMng, the element is placed at a fixed y
 * of -62 instead. InitPosition must run before OnEnableTween in that mode, because the tween's
 * start position comes from Special_Base_Pos.
 */
using UnityEngine;
using Protocol;

public class UTweenStartUI : MonoBehaviour
{
    Vector3 Base_Pos;
    Vector3 Special_Base_Pos;

    void Awake()
    {
        Base_Pos = transform.localPosition;
    }
	
    public void InitPosition()
    {
        if (GameStageManager.Get.SpecialMng != null)
        {
            Special_Base_Pos = Base_Pos;
            Special_Base_Pos.y = -62f;
            transform.localPosition = Special_Base_Pos;
        }
        else
            transform.localPosition = Base_Pos;
    }
    public void OnEnableTween()
    {
        TweenPosition script = GetComponent<TweenPosition>();
        if (null != script)
        {
            if (GameStageManager.Get.SpecialMng != null)
            {
                script.from = Special_Base_Pos;
                // The object named Stage_Label keeps its tween's target y; every other object
                // tweens horizontally at the special height.
                if(gameObject.name != "Stage_Label")
                    script.to.y = Special_Base_Pos.y;

                script.ResetToBeginning();
                script.Toggle();
            }
            else
            {
                script.from = Base_Pos;
                script.to.y = Base_Pos.y;
                script.ResetToBeginning();
                script.Toggle();
            }
        }
    }
}
