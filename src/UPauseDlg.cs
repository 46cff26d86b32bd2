using UnityEngine;

public class UPauseDlg : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnContinue()
	{
		// Restores normal speed whatever time scale was in effect.
		Time.timeScale = 1.0f;
		NGUITools.SetActive(this.gameObject, false);
	}

	public void OnExit()
	{
		// Reset before the frame change so the lobby does not inherit the time scale.
		Time.timeScale = 1.0f;
		GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
	}
}
