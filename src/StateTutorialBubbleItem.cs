/*
 * Pauses the game, shows the Tuto_BubbleItem typing image, hides the hand cue and points
 * Indicate_UI at the first BubbleItem found in the scene.
 */
using UnityEngine;

public class StateTutorialBubbleItem : FSMTutorialState
{
	public override void Enter(int arg = 0)
	{
		Debug.Log("timeScale");
		Time.timeScale = 0f;
		GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_BubbleItem);

		NGUITools.SetActive(GameTutorialManager.Get.HandUI, false);
		NGUITools.SetActive(GameTutorialManager.Get.Indicate_UI, true);
        
        BubbleItem actor = GameObject.FindObjectOfType<BubbleItem>();
        if( null != actor )
        {
            actor.DeleteIndicate();
            
            Vector3 actor_pos = actor.transform.position;
			actor_pos.x -= 0.8f ;
            
            // Maps a point 0.8 units left of the item from the main camera's viewport into the GUI
            // camera's world space, flattening z so the indicator sits on the UI plane.
            Vector3 uipos = Camera.main.WorldToViewportPoint(actor_pos);
			Camera ui_camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));

			uipos = ui_camera.ViewportToWorldPoint(uipos);
			uipos.z = 0 ;
			GameTutorialManager.Get.Indicate_UI.transform.position = uipos;
        }
	}

	public override void Update(){}
	public override void Exit(){}
	public override void UpdateState(){}
}
