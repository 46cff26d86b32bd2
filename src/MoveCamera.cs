/*
 * Moves the main camera toward a requested target at a fixed pace and forwards shake requests to a
 * CameraShake on the same object. Awake builds the local design tables and player info.
 * InitializeCamera must run first, because Update does nothing while MainCamera is null and
 * SetPosition reads it. SetPosition or SetEndMove sets a target, UpdateCamera steps toward it each
 * frame, and JoystickStart cancels it.
 */
using UnityEngine;
using DG.Tweening;
using Thinksquirrel.Utilities;

[System.Serializable]
public class MoveCamera : MonoBehaviour
{
	private float ff = 0f;

	public bool bInit { get; set; }

	public int MapLevel = 1;
 
	public Type_Class TestCharacterClass;
 
	public int TestCharacterLevel = 1;
	public int TestWeapon;
	public int TestPet = 6301;
	public bool TestMagnetic;
	public int TestFlare;
	public bool TestSpecial;
	public bool TestCallFriend;
	public bool TestFence;
	
	public Vector3 FirstPosition { get; set; }
	public Vector3 LastPosition { get; set; }
	
	public float moveSpeed = 2.0f;
	public float accelerationSpeed= 10.0f;
	
	private GameObject MainCamera = null;
	
	void Awake()
	{
		Global.InitLocalDesignTable();
		Global.PlayerInfo.Init();
	}

	void Start()
	{
		Shake_Cam = this.GetComponent<CameraShake>();	
	}
	
	void Update()
	{
		if(MainCamera == null)
			return;
		
		UpdateCamera();

	}
	public void InitializeCamera()
	{
		//서버의 카메라 처음 위치와 끝위치의 x축의 평균값으로 카메라의 위치를 초기화
		MainCamera = Camera.main.gameObject;
		// For example, FirstPosition.x of 0 and LastPosition.x of 20 put the camera at x = 10,
		// keeping its current y and z.
		MainCamera.transform.position = new Vector3((FirstPosition.x + LastPosition.x) / 2f, MainCamera.transform.position.y, MainCamera.transform.position.z);
	}

	private Vector3 revision_postion = Vector3.zero;
	private float speed = 10f;//unitypersecond
	private bool bRevision = false;
	private float elasped_time = 0f;

	private void UpdateCamera()
	{
		if(MainCamera != null)
		{
			Vector3 destination = MainCamera.transform.position;
			if(bRevision)
			{
				destination = revision_postion;
			}

			if( destination != MainCamera.transform.position)
			{
				// With speed 10 and a 0.02 s frame, the step is 0.2 units. If only 0.15 units
				// remain, the step is longer, so the branch below snaps to the target and ends the
				// move.
				Vector3 distance = (destination - MainCamera.transform.position).normalized * Time.deltaTime * speed;
				
				if(distance.magnitude > ( destination - MainCamera.transform.position).magnitude ) // warp
				{
					MainCamera.transform.position = destination;
					bRevision = false;
				}
				else
				{
					MainCamera.transform.position = MainCamera.transform.position + distance;
				}
				elasped_time += Time.deltaTime;
			}
		}
		
	}

	public void JoystickStart()
	{
		bRevision = false;
	}
	
	public void SetPosition(Vector3 pos)
	{
		elasped_time = 0f;
		bRevision = true;
		// Only x follows pos here; y and z keep the camera's current values, while SetEndMove
		// takes all three.
		revision_postion = new Vector3 (pos.x, MainCamera.transform.position.y, MainCamera.transform.position.z);
	}

	public void SetEndMove(Vector3 pos)
	{
		elasped_time = 0f;
		bRevision = true;
		revision_postion = pos;
	}

	private CameraShake Shake_Cam = null;
	private bool bGameOver = false;

	public void GameOver(bool bOver = true)
	{
		bGameOver = bOver;
	}

	public void DoShake()
	{
		// The request is skipped while a shake is running, so repeated calls don't restart it; the
		// overload below does no such check.
		if(null != Shake_Cam && !Shake_Cam.IsShaking())
		{
			Shake_Cam.Shake();
		}
	}

	public void DoShake(Thinksquirrel.Utilities.CameraShake.ShakeType shakeType , int numberOfShakes , Vector3 shakeAmount , Vector3 rotationAmount , float distance , float speed , float decay , float guiShakeModifier , bool multiplyByTimeScale)
	{
		if(null != Shake_Cam)
		{
			Shake_Cam.Shake(shakeType, numberOfShakes, shakeAmount, rotationAmount, distance, speed, decay, guiShakeModifier, multiplyByTimeScale);
		}
	}

}
