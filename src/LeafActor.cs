/*
 * Varies a leaf's idle animation. Start sets the Animator's Stand integer to a random 0, 1 or 2,
 * and Update picks a new one each time Change_Time seconds have built up.
 */
using UnityEngine;

public class LeafActor : MonoBehaviour
{
    public float Change_Time = 5.0f;
    private float Elasped_Time = 0.0f;
    private Animator Anim;

	// Use this for initialization
	void Start ()
    {
        Anim = GetComponent<Animator>();
        if (null == Anim)
        {
            return;
        }

        int Rand = Random.Range(0, 3);
        Anim.SetInteger("Stand", Rand);
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (null == Anim)
        {
            return;
        }

        Elasped_Time += Time.deltaTime;

        if (Elasped_Time >= Change_Time)
        {
            // Resetting to zero drops any overshoot past Change_Time.
            Elasped_Time = 0.0f;

            int Rand = Random.Range(0, 3);
            Anim.SetInteger("Stand", Rand);
        }
	}
}
