using UnityEngine;

public class UWaitNetwork : MonoBehaviour
{
	UISprite SpriteLoop;

	/// <summary>
	/// One full turn per second. Scaling by deltaTime keeps the speed independent of frame rate.
	/// </summary>
	float RotateSpeed = 360.0f;//1초에 회전량(각도)

	// Use this for initialization
	void Start ()
	{
		UISprite[] sArray = GetComponentsInChildren<UISprite>(true);
		foreach(UISprite element in sArray)
		{
			if(element.name == "SpriteLoop")
			{
				SpriteLoop = element;
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Stays still if no "SpriteLoop" child was found.
		if(null == SpriteLoop)
			return;

		SpriteLoop.gameObject.transform.Rotate(0, 0, -RotateSpeed * Time.deltaTime);
	}
}
