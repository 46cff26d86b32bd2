/*
 * Tracks the piece sprites of one collection item and sends a flying effect to a random hidden
 * piece each time one is collected. When the last unclaimed piece is sent, it spawns a completion
 * effect one second later and asks the clear manager to check the mission.
 */
using UnityEngine;
using System.Collections.Generic;

public class UCollectItem : MonoBehaviour {

    private List<UISprite> Piece_List = new List<UISprite>();
    /// <summary>
    /// Pieces already targeted by a flying effect; they stay disabled until the effect lands, so
    /// this list keeps them from being picked twice.
    /// </summary>
    private List<UISprite> Claimed_List = new List<UISprite>();

    // Use this for initialization
	void Start () {	

	}
	
	// Update is called once per frame
	void Update () {
	}

    public void Init()
    {
        Claimed_List.Clear();
        for (int i = 0; i < this.gameObject.transform.childCount; i++)
        {
            Transform t = this.gameObject.transform.GetChild(i);
            UISprite s = t.GetComponent<UISprite>();
            if (null != s)
            {
                s.enabled = false;
                Piece_List.Add(s);
            }
        }
    }

    public void EnablePiece(Vector3 start_pos)
    {     
        List<UISprite> sprites = Piece_List.FindAll(delegate(UISprite e) {
            return (false == e.enabled && !Claimed_List.Contains(e));
        });
        if (sprites.Count == 0)
            return;

        int idx = Random.Range(0, sprites.Count);
        // Converts the world position from the main camera into the GUI camera's space through
        // viewport coordinates, so the effect starts where the item appeared on screen.
        Vector3 start_vec = Camera.main.WorldToViewportPoint(start_pos);
        Camera cam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
        start_vec = cam.ViewportToWorldPoint(start_vec);

        start_vec.z = 0.0f;
              
        GameObject particle = GameParticleManager.Get.Spawner("Collect_Item", start_vec);
        UCollectDirect collector = particle.GetComponent<UCollectDirect>();       
        collector.Init(start_pos, sprites[idx]);
        Claimed_List.Add(sprites[idx]);

        if (sprites.Count == 1)
            this.Invoke("InvokeGameOver", 1.0f);
    }

    private void InvokeGameOver()
    {
        Quaternion quat = Quaternion.identity;
        quat.eulerAngles = new Vector3(90.0f, 0.0f, 0.0f);    
        GameParticleManager.Get.Spawner("ClearItem_Complete", transform.position, quat);
        GameClearManager.Get.CheckMission();
    }
}
