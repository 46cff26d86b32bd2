/*
 * Spawns a star particle parented to the given object and plays the ending star sound.
 */
using UnityEngine;

public class UStarDirectEnd : MonoBehaviour {

	public void OnEndDirect(GameObject obj) {
		GameObject particle = GameParticleManager.Get.Spawner("Popup_Star", obj.transform.position);
		if( null != particle ) {
			particle.transform.parent = obj.transform;
		}

		GameSoundManager.Get.Play("Ending_Star", false);
	}
}
