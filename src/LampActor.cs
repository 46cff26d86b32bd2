using UnityEngine;

public class LampActor : MonoBehaviour
{
	private Animator Anim;

	// Use this for initialization
	void Start ()
    {
        Anim = GetComponent<Animator>();
	}
	
    // Update is called once per frame
	void Update ()
    {

	}

    /// <summary>
    /// Anim is fetched in Start. OnKnock and OnIdle need Start to have run first, because they only
    /// flip the "Knock" bool.
    /// </summary>
    public void OnKnock()
    {
        Anim.SetBool("Knock", true);
    }

    public void OnIdle()
    {
        Anim.SetBool("Knock", false);
    }
}
