/*
 * Turns the object every frame to face the main camera, then adds Default_Rot as a fixed Euler
 * offset.
 */
using UnityEngine;

public class BillboardRotation : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
            this.transform.LookAt(this.transform.position + Camera.main.transform.rotation * -Vector3.forward, Camera.main.transform.rotation * Vector3.up);
            Quaternion rot = Quaternion.identity;
            // The offset is added in degrees after LookAt. For example, (0,180,0) turns the face
            // around.
            rot.eulerAngles = this.transform.rotation.eulerAngles + Default_Rot;
            this.transform.rotation = rot;
	}

    public Vector3 Default_Rot = new Vector3();
}
