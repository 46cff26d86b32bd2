/*
 * Moves one minimap marker along a list of points for a game actor. Init sets a constant speed so
 * the whole path takes the actor's approach time, places the marker on the first point and aims at
 * the second. Each Update steps toward the current target, snaps and advances on reaching it, and
 * sets bArrive after the last point. The sprite prefix follows the actor's state and direction,
 * with a separate set for bomb bosses. UMiniMap toggles bSkipMove each frame, and OnSlow/OnFast
 * recompute the speed from the time left in the actor's NONE state.
 */
using UnityEngine;
using System.Collections.Generic;

using Enums;

public class UMiniMapActor : MonoBehaviour {
    public GameActor parentActor;
    List<Vector3> path_list;
    /// <summary>
    /// Set once the last path point is reached or forced by ArriveActor; UMiniMap reads it to
    /// choose colors.
    /// </summary>
    public bool bArrive = false;
    /// <summary>
    /// Index of the path point currently being moved toward.
    /// </summary>
    int target_path = 0;
    float move_speed = 0f;           // 이동 속도

    public bool bSkipMove
    {
        get;
        set;
    }

    UISpriteAnimation ani;

	// Use this for initialization
	void Start () {
        ani = GetComponentInChildren<UISpriteAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
        // Nothing moves or animates while paused or before Init assigns an actor.
        if (bSkipMove) return;
        if (null == parentActor)   return;

        eState pnt_state = parentActor.GetCurrentState();
        // Markers for actors with a BossBombActor are recolored yellow every frame and use the
        // BOSSBOMB sprites.
        BossBombActor bombboss = parentActor.gameObject.GetComponent<BossBombActor>();
        bool isBomb = false;
        if (bombboss)
        {
            SetColor(Color.yellow);
            isBomb = true;
        }

        if (target_path < path_list.Count)
        {
            Vector3 toward = path_list[target_path] - transform.position;
            Vector3 dir = toward.normalized;
            Vector3 move = dir * move_speed * Time.deltaTime;

            if(null != ani)
            {
                if (pnt_state == eState.STUN)
                {
                    if (!ani.namePrefix.Equals("UI_GHOST_STUN"))
                        ani.namePrefix = "UI_GHOST_STUN";
                }
                else if (pnt_state == eState.DIE)
                {
                    ani.namePrefix = "UI_GHOST_DEATH";
                }
                else if (dir.y != 0)
                {
                    if (isBomb)
                    {
                        if (!ani.namePrefix.Equals("UI_BOSSBOMB_F"))
                            ani.namePrefix = "UI_BOSSBOMB_F";
                    }
                    else
                    {
                        if (!ani.namePrefix.Equals("UI_GHOST_FRONT"))
                            ani.namePrefix = "UI_GHOST_FRONT";
                    }
                }
                else if (dir.x > 0)
                {
                    if (isBomb)
                    {
                        if (!ani.namePrefix.Equals("UI_BOSSBOMB_R"))
                            ani.namePrefix = "UI_BOSSBOMB_R";
                    }
                    else
                    {
                        if (!ani.namePrefix.Equals("UI_GHOST_RIGHT"))
                            ani.namePrefix = "UI_GHOST_RIGHT";
                    }
                }
                else if (dir.x < 0)
                {
                    if (isBomb)
                    {
                        if (!ani.namePrefix.Equals("UI_BOSSBOMB_L"))
                            ani.namePrefix = "UI_BOSSBOMB_L";
                    }
                    else
                    {
                        if (!ani.namePrefix.Equals("UI_GHOST_LEFT"))
                            ani.namePrefix = "UI_GHOST_LEFT";
                    }
                }
            }

            float dist = Vector3.Distance(transform.position, path_list[target_path]);

            // Snapping when the step would overshoot keeps the marker from bouncing around the
            // target. The 0.001 tolerance covers a zero-length leg, where dir is zero and no step
            // happens.
            if (move.magnitude > toward.magnitude // 이동시 목표지점을 지났는가?
                || dist <= 0.001f)// 오차범위 내 일 경우
            {
                transform.position = path_list[target_path];
                ++target_path;
                if (target_path >= path_list.Count)
                {
                    bArrive = true;            // 도착 할 경우 bArrive = true
                }
            }
            else
                transform.position += move;
        }

        // After arrival, the attack and death sprites take priority over the idle front-facing
        // one.
        if(bArrive)
        {
            if(pnt_state == eState.ATTACK)
            {
                ani.namePrefix = "UI_GHOST_ATTACK";
            }
            else if(pnt_state == eState.DIE)
            {
                ani.namePrefix = "UI_GHOST_DEATH";
                SetColor(Color.white);
            }
            else if (isBomb)
            {
                if (!ani.namePrefix.Equals("UI_BOSSBOMB_F"))
                    ani.namePrefix = "UI_BOSSBOMB_F";
            }
            else
            {
                if (!ani.namePrefix.Equals("UI_GHOST_FRONT"))
                    ani.namePrefix = "UI_GHOST_FRONT";
            }
        }
	}

    public void Init(GameActor actor, List<Vector3> path, bool bFast)
    {
        parentActor = actor;
        path_list = path;
        gameObject.transform.position = path_list[0];
        target_path = 1;
        bArrive = false;

        // Speed is total path length divided by approach time in seconds. For example, legs of 1,
        // 2 and 1 units with Approach_Time 2000 ms give 2 units/s, doubled to 4 when bFast is set.
        float distance = 0f;
        for (int i = 1; i < path_list.Count; ++i)
        {
            distance += Mathf.Abs((path_list[i - 1] - path_list[i]).magnitude);
        }

        move_speed = distance / (actor.SpawnData.Approach_Time / 1000f);
        if(bFast)
        {
            move_speed = move_speed * 2;
        }

        bSkipMove = false;
    }

    public void SetColor(Color c)
    {
        UISprite sprite = GetComponentInChildren<UISprite>();
        if (null != sprite)
        {
            sprite.color = c;
        }
    }

    /// <summary>
    /// Jumps straight to the final point and marks arrival, skipping the rest of the path.
    /// </summary>
    public void ArriveActor()
    {
        target_path = path_list.Count - 1;
        transform.position = path_list[target_path];
        bArrive = true;
    }

    public void OnStun()
    {
        bSkipMove = true;
    }

    /// <summary>
    /// Acts only while the actor is in SPAWN; a negative remaining time leaves the speed unchanged.
    /// The new speed is the counted distance divided by the remaining seconds, e.g. 3 units over
    /// 1500 ms gives 2 units/s.
    /// </summary>
    public void OnSlow()
    {
        eState curState = parentActor.GetCurrentState();
        if (curState == eState.SPAWN)        // 팝업만했을 때
        {
            FSMState<GameActor> state = parentActor.GetState(eState.NONE);
            if(null != state)
            {
                int remain_time = state.GetRemainNextStateTime();

                if (remain_time < 0)
                    return;

                float distance = 0f;

                // On the last leg, the distance is what remains from the marker to the final
                // point.
                if (target_path == path_list.Count - 1)
                {
                    distance += (path_list[target_path] - gameObject.transform.position).magnitude;
                }
                else
                {
                    // Otherwise only the legs after the current target are summed, not the way
                    // still left to reach that target.
                    for (int i = target_path + 1; i < path_list.Count; ++i)
                    {
                        distance += Mathf.Abs((path_list[i - 1] - path_list[i]).magnitude);
                    }
                }

                move_speed = distance / (remain_time / 1000f);
                
            }
        }
    }

    public void OnFast()
    {
        eState curState = parentActor.GetCurrentState();
        if (curState == eState.SPAWN)        // 팝업만했을 때
        {
            FSMState<GameActor> state = parentActor.GetState(eState.NONE);
            if (null != state)
            {
                int remain_time = state.GetRemainNextStateTime();

                if (remain_time < 0)
                    return;

                float distance = 0f;

                if (target_path == path_list.Count - 1)
                {
                    distance += (path_list[target_path] - gameObject.transform.position).magnitude;
                }
                else
                {
                    for (int i = target_path + 1; i < path_list.Count; ++i)
                    {
                        distance += Mathf.Abs((path_list[i - 1] - path_list[i]).magnitude);
                    }

                    // Unlike OnSlow, this also adds the distance still left to the current target.
                    distance += Mathf.Abs((path_list[target_path] - gameObject.transform.position).magnitude);
                }

                move_speed = distance / (remain_time / 1000f);

            }
        }
    }
}
