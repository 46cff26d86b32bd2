/*
 * Keeps the game view at 16:9 on any screen. On enable it loads sound, push, vibration and
 * full-screen settings from per-user storage and applies the full-screen choice. UpdateResolution
 * sets each camera to 16:9 and, unless full screen is on, shrinks the viewport to add bars at the
 * sides or at the top and bottom.
 */
using UnityEngine;

public class ResolutionManager : MonoBehaviour
{
	public bool bFullScreen = false;
	
	void Start()
	{
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.orientation=ScreenOrientation.AutoRotation;

		
		// Survives scene loads, so this component and its orientation setup persist.
		DontDestroyOnLoad(this);
	}
	
	void Update()
	{
	}

	void OnEnable()
	{
		Global.BGM = GameDataSerializeManager.GetBoolUserID("BGM", true);
		Global.EFFECT_SOUND = GameDataSerializeManager.GetBoolUserID("EFFECT_SOUND", true);
		Global.PUSH_ALLOW = GameDataSerializeManager.GetBoolUserID("PUSH_ALLOW", true);
		Global.VIBRATION = GameDataSerializeManager.GetBoolUserID("VIBRATION", true);
		Global.FULL_SCREEN = GameDataSerializeManager.GetBoolUserID("FULL_SCREEN", false);

		SetFullScreen(Global.FULL_SCREEN);
	}

	public void SetFullScreen(bool b)
	{
		bFullScreen = b;
		
		UpdateResolution();
	}
	
	public void UpdateResolution()
	{
		Camera[] cameras = Camera.allCameras;
		
		float iphone5_aspect = (float)16/(float)9;
		
		foreach(Camera cam in cameras)
		{
			// Render-target cameras and the camera named ClearCamera keep their own aspect and
			// viewport.
			if(cam.gameObject.layer == LayerMask.NameToLayer("RenderTargetCam"))
			{
				continue;
			}
			if(cam.name == "ClearCamera")
			{
				continue;
			}
			cam.aspect = iphone5_aspect;
			cam.rect = new Rect(0, 0, 1f, 1f);
		}
		
		float widthAspect = Screen.width/16f;
		float heightAspect = Screen.height/9f;
		
		if(!bFullScreen)
		{
			if(widthAspect > heightAspect)
			{
				// On a 2400x1080 screen, 150 against 120 gives (30/2)/150 = 0.1, so the viewport
				// starts at x 0.1 with width 0.8, leaving a 10 percent bar on each side.
				float result = (widthAspect - heightAspect)/2;
				result = (result) / (widthAspect);
				
				foreach(Camera cam in cameras)
				{
					if(cam.gameObject.layer == LayerMask.NameToLayer("RenderTargetCam"))
					{
						continue;
					}
					if(cam.name == "ClearCamera")
					{
						continue;
					}
					
					Rect r = cam.rect;
					
					r.x = (Screen.width*result/Screen.width) + cam.rect.x * (1f - result*2);
					r.width = cam.rect.width * (1f - result*2);
					
					cam.rect = r;
				}
			}
			else if(widthAspect < heightAspect)
			{
				// On a screen taller than 16:9, the same margin applies vertically, giving bars at
				// the top and bottom.
				float result = (heightAspect - widthAspect)/2;
				result = (result) / (heightAspect);
				foreach(Camera cam in cameras)
				{
					if(cam.gameObject.layer == LayerMask.NameToLayer("RenderTargetCam"))
					{
						continue;
					}
					if(cam.name == "ClearCamera")
					{
						continue;
					}
					
					Rect r = cam.rect;
					
					r.y = (Screen.height*result/Screen.height) + cam.rect.y * (1f - result*2);
					r.height = cam.rect.height * (1f - result*2);
					
					cam.rect = r;
				}
			}
		}
	}
}
