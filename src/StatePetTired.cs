/*
 * Shows a tired pet for a set time. Enter takes the duration in milliseconds as its argument,
 * plays the tired animation, turns the pet toward -z and, when the pet has a speech line, shows a
 * pooled speech balloon at its Balloon_Pos child. Exit returns the balloon to the pool, and
 * UpdateState resets the pet's tiredness timer from Stamina before going back to MOVE.
 */
using UnityEngine;

/// <summary>
/// 피로
/// </summary>
public class StatePetTired : FSMState<PetActor>
{
    /// <summary>
    /// Stays null when there is no speech line or the balloon could not be attached, so Exit
    /// despawns only a balloon that was actually placed.
    /// </summary>
    private GameObject SpeechObject;                //피로 말풍선

    public StatePetTired() { }

    #region ::Template Method

    /// <summary>
    /// 상태 진입
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="arg"></param>
    public override void Enter(PetActor entity, int arg)
    {
        // The argument is in milliseconds; for example 2000 keeps the pet tired for 2 seconds, and
        // 0 lets it leave on the next timer check.
        NextStateTime = (float)arg / 1000f;
        NextStateDeltaTime = 0f;
        entity.ChangeAnimation(PetActor.Pet_State.TIRED);
        // Facing -z turns the pet toward the camera side of the scene.
        entity.transform.rotation = Quaternion.LookRotation(new Vector3(0f,0f,-1f));

        string strSpeech = entity.GetSpeech();
        if (string.IsNullOrEmpty(strSpeech) == false)
        {
            Transform Origin = GamePoolManager.Get.GameItemPool.Spawn("PetSpeech");
            if (null != Origin)
            {
                SpeechObject = Origin.gameObject;
                UILabel lbText = SpeechObject.GetComponentInChildren<UILabel>();
                if (null != lbText)
                {
                    lbText.text = strSpeech;
                    GameObject pParent = Global.GetChild(entity.gameObject, "Balloon_Pos");
                    if (null != pParent)
                    {
                        SpeechObject.transform.position = pParent.transform.position;
                        // The balloon is parented to the anchor so that it stays above the pet.
                        SpeechObject.transform.parent = pParent.transform;
                    }
                    else
                    {
                        // A balloon with a label but no anchor on the pet is not shown and goes
                        // back to the pool.
                        GamePoolManager.Get.GameItemPool.Despawn(Origin);
                        SpeechObject = null;
                    }
                }
                else
                {
                    GamePoolManager.Get.GameItemPool.Despawn(Origin);
                    SpeechObject = null;
                }
            }
        }
    }

    /// <summary>
    /// 업데이트
    /// </summary>
    /// <param name="entity"></param>
    public override void Update(PetActor entity)
    {
        if (IsNextState())
        {
            UpdateState(entity);
        }
    }

    /// <summary>
    /// 상태 종료
    /// </summary>
    /// <param name="entity"></param>
    public override void Exit(PetActor entity)
    {
        if (null != SpeechObject)
        {
            GamePoolManager.Get.GameItemPool.Despawn(SpeechObject.transform);
            SpeechObject = null;
        }
    }

    /// <summary>
    /// 상태 변경
    /// </summary>
    /// <param name="entity"></param>
    public override void UpdateState(PetActor entity)
    {
        // Stamina is in milliseconds; for example 30000 lets the pet run for 30 seconds before its
        // next rest.
        entity.Tired_Timer = entity.Attribute_Pet.Stamina / 1000f;
        entity.ChangeState(eState.MOVE);
    }

    #endregion

}//end StatePetTired 
