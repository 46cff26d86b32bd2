/*
 * When a tween ends, removes this label from the SceneGame's Infomation_Labels list if that scene
 * exists, then returns the label to the item pool.
 */
using UnityEngine;

public class UInfoLabel : MonoBehaviour {

    public void TweenEnd()
    {
        GameObject sceneGame = GameObject.Find("SceneGame");
        if (null != sceneGame)
        {
            SceneGame scene = sceneGame.GetComponent<SceneGame>();
            if (null != scene)
                scene.Infomation_Labels.Remove(gameObject);
        }
        
        GamePoolManager.Get.GameItemPool.Despawn(transform);

    }
}
