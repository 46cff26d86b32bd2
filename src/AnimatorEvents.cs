using UnityEngine;
using System;

//AnimationEvent 를 대체하기 위해 만든 class
//에니메이션 이벤트는 동일한 에니메이션이 여러개 사용하게 되었을때 문제가 발생하게 된다(script가)
//에니메이션을 2중으로 사용하고 있을때 이벤트 호출하는 방식으로 처리한다
[System.Serializable]
public class AnimatorEvents : MonoBehaviour
{
    public AnimEvents[] Events = null;

    public Animator animator { get; set; }

    void Awake()
    {
        
        foreach (AnimEvents a_event in Events)
        {
            a_event.Init();
        }
        animator = GetComponent<Animator>();
        
	}

    //에니메이션 이벤트 발생시 행동에 대한 세부 수치를 넘겨준다
    void Update()
    {
        foreach (AnimEvents a_event in Events)
        {
            // Only layer 0 is checked against each event's target state.
            AnimatorStateInfo anim_state_info = animator.GetCurrentAnimatorStateInfo(0);
            if (anim_state_info.nameHash == a_event.TargetNameHash)
            {
                // Each time the event fires, its EventTime goes up by one. So with EventTime 0.3,
                // it fires at normalizedTime 0.3 and next at 1.3, which is once per loop.
                if (a_event.EventLoop) //클라이언트 단에서 무한루프로 처리할떈 이벤트 시간을 초기화 해주어야 한다
                {
                    if (anim_state_info.normalizedTime >= a_event.EventTime)
                    {
                        InstanceMethod(a_event);
                    }
                }
                else //클라이언트 단에서 무한루프 에니메이션이 아닐때 에니메이션이 끝나면 종료
                {
                    // Once a non-looping state is past its end, this return leaves Update. Events
                    // after this one in the array are skipped for this frame too.
                    if (anim_state_info.normalizedTime > 1.0f)
                        return;
                    if (anim_state_info.normalizedTime >= a_event.EventTime)
                    {
                        InstanceMethod(a_event);
                    }
                }
            }
            else
            {
                // Being in any other state resets the event.
                a_event.Reset();
            }
        }

        return;
    }

    private void InstanceMethod(AnimEvents anim_event)
    {
        anim_event.EventTime++;
        // With DontRequireReceiver, no error is raised if no component on this object has the
        // method.
        gameObject.SendMessage(anim_event.Method, anim_event, SendMessageOptions.DontRequireReceiver);
    }
}
